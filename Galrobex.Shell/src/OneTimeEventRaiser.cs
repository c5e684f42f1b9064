/*
 * Wraps an AsyncEvent so its subscribers run at most once. The first RaiseEventAsync marks the
 * raiser as raised under a lock, invokes every handler and then clears them. After that, new
 * subscriptions throw, removals are ignored and later raises return at once.
 */
using System;
using System.Threading.Tasks;
namespace Galrobex.Shell;

// Represents a type intended to invoke its subscribers only once,
// no matter how many times it's raised.
/// <summary>
/// This event raiser is for app events that should only occur once per app lifecycle.
/// Subscribers added before it is raised will be executed when it is raised.
/// Subscribers added after it has been raised will not be executed, ever.
/// Multiple calls to RaiseEventAsync will only call subscribers one time.
/// Use a regular AsyncEvent for events that need to occur multiple times per app lifecycle.
/// </summary>
public class OneTimeEventRaiser<T>
    where T : EventArgs
{
    #region EventSystem

    /// <summary>Event for consumers to subscribe to.</summary>
    public event Func<object, T, Task> Event
    {
        add
        {
            lock (locker)
            {
                // Checked under the same lock that RaiseEventAsync uses to set raised, so a
                // subscription cannot slip in after the flag flips.
                if (!raised)
                {
                    internalEvent += value;
                    return;
                }
            }

            // Reached only when raised is already true.
            throw new InvalidOperationException("Event already raised.");
        }

        remove
        {
            lock (locker)
            {
                // After raising, removal is skipped without error because the list has already
                // been cleared.
                if (!raised)
                {
                    internalEvent -= value;
                }
            }
        }
    }

    private readonly object locker = new object();
    /// <summary>
    /// Volatile lets Raised read the flag without taking the lock.
    /// </summary>
    private volatile bool raised = false;
    private AsyncEvent<T> internalEvent = new AsyncEvent<T>();

    /// <summary>
    /// Invoke all subscribers if this is the first time being raised.
    /// All subscribers are subsequently cleared.
    /// </summary>
    /// <param name="sender">The instance raising the event.</param>
    /// <param name="e">Info about the Event.</param>
    public async Task RaiseEventAsync(object sender, T e)
    {
        lock (locker)
        {
            if (raised)
                return;

            // Set before invoking, so a second or reentrant raise returns without running the
            // handlers again.
            raised = true;
        }

        try
        {
            await internalEvent.InvokeAsync(sender, e).ConfigureAwait(false);
        }
        finally
        {
            // Runs even if handlers throw, so the AggregateException from InvokeAsync still
            // propagates after the list is emptied.
            internalEvent.Clear();
        }
    }

    /// <summary>
    /// Count of current subscribers that would be raised 
    /// if the event was raised now.
    /// </summary>
    public int SubscriberCount => internalEvent.SubscriberCount;

    /// <summary>
    /// True if the event has been raised.
    /// </summary>
    public bool Raised => raised;

    #endregion
}
