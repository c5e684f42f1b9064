/*
 * Collects async handlers that take a sender and event args and return a Task, then runs them
 * either one after another or all at once, depending on Behavior. The + and - operators add and
 * remove handlers under a per-instance lock, and the handler list is created on the first
 * subscription. InvokeAsync copies the list under that lock and runs the copy outside it, so
 * handlers that subscribe or unsubscribe during an invocation do not change the run in progress.
 * In both modes every handler runs even when some fail, and the failures are gathered into one
 * AggregateException thrown at the end.
 */
using Calcium.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace Galrobex.Shell;

public class AsyncEvent<TEventArgs>
    where TEventArgs : EventArgs
{
    #region Lock

    /// <summary>
    /// Guards invocationList for every add, remove, clear and snapshot; each instance has its own
    /// lock.
    /// </summary>
    private readonly object locker = new object();

    #endregion Lock

    #region Retrieve subscriber count

    /// <summary>A count of the subscribers to this AsyncEvent.</summary>
    public int SubscriberCount
    {
        get
        {
            // Before any subscription the list is still null, so the count is zero without taking
            // the lock.
            if (invocationList == null)
                //There is no back-up field therefor there are no subscribers
                return 0;

            lock (locker)
            {
                return invocationList?.Count ?? 0;
            }
        }
    }

    #endregion Retrieve subscriber count

    #region Clear

    /// <summary>
    /// Removes every handler but keeps the list allocated; does nothing if no one ever subscribed.
    /// </summary>
    public void Clear()
    {
        lock (locker)
            invocationList?.Clear();
    }

    #endregion Clear

    /// <summary>Subscribe</summary>
    public static AsyncEvent<TEventArgs> operator +(AsyncEvent<TEventArgs> asyncEvent,
        Func<object, TEventArgs, Task> handler)
    {
        ArgumentNullException.ThrowIfNull(asyncEvent);
        ArgumentNullException.ThrowIfNull(handler);

        lock (asyncEvent.locker)
        {
            asyncEvent.EnsureInitialized();

            // A delegate added twice is stored twice and runs twice per invocation.
            asyncEvent.invocationList!.Add(handler);
        }

        // Returns the same instance, so `evt += handler` leaves the field pointing at the existing
        // event rather than a new one.
        return asyncEvent;
    }

    #region The back-up field

    /// <summary>The back-up field.</summary>
    private List<Func<object, TEventArgs, Task>>? invocationList = null;

    /// <summary>
    /// Create the back-up field if it's not already initialized.
    /// </summary>
    private void EnsureInitialized()
    {
        invocationList ??= new List<Func<object, TEventArgs, Task>>();
    }

    #endregion The back-up field

    #region Unsubscribing

    public static AsyncEvent<TEventArgs>? operator -(AsyncEvent<TEventArgs>? asyncEvent,
        Func<object, TEventArgs, Task> handler)
    {
        ArgumentNullException.ThrowIfNull(handler);

        // Unsubscribing from a null event yields null instead of throwing, and removing an unknown
        // handler does nothing.
        if (asyncEvent == null) return null;

        lock (asyncEvent.locker)
        {
            // List.Remove drops only the first matching delegate, so a handler added twice needs
            // two removals.
            asyncEvent.invocationList?.Remove(handler);
        }

        return asyncEvent;
    }

    public enum InvocationBehavior
    {
        Parallel,

        Serial,
    }

    /// <summary>
    /// Specifies how the event should behavior when invocation its subscribers.
    /// </summary>
    public InvocationBehavior Behavior { get; set; }

    /// <summary>
    /// Invoke all of its subscribers.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    public Task InvokeAsync(object sender, TEventArgs eventArgs)
    {
        // Behavior defaults to Parallel, the first enum member, unless it is set.
        if (Behavior == InvocationBehavior.Parallel)
            return InvokeInParallelAsync(sender, eventArgs);
        else if (Behavior == InvocationBehavior.Serial)
            return InvokeInSerialAsync(sender, eventArgs);
        else
            throw new InvalidOperationException($"Unknown {nameof(InvocationBehavior)} {Behavior}");
    }

    private async Task InvokeInSerialAsync(object sender, TEventArgs eventArgs)
    {
        List<Exception>? exceptions = null;

        List<Func<object, TEventArgs, Task>>? localInvocationList;
        lock (locker)
        {
            if (invocationList == null)
                return;

            // The snapshot is taken under the lock so that handlers run without holding it.
            localInvocationList = [..invocationList];
        }

        foreach (Func<object, TEventArgs, Task> callback in localInvocationList)
        {
            try
            {
                // Each handler is awaited before the next one starts; a throw is recorded and the
                // loop moves on.
                await callback(sender, eventArgs).ConfigureAwait(false);
            }
            catch (Exception error)
            {
                exceptions ??= [];

                exceptions.Add(error);
            }
        }

        if (exceptions != null)
            throw new AggregateException(exceptions);
    }

    private async Task InvokeInParallelAsync(object sender, TEventArgs eventArgs)
    {
        List<Func<object, TEventArgs, Task>>? localInvocationList;
        lock (locker)
        {
            if (invocationList == null)
                return;

            localInvocationList = [..invocationList];
        }

        List<Task<Task>> tasks;

        // Every handler is started before any is awaited, and InvokeHandlerSafely turns a failure
        // into a faulted inner Task instead of throwing, so WhenAll waits for all of them.
        try
        {
            //Invoke each eventhandler and store the returned task,
            //This startes the task
            tasks = localInvocationList.Select(callback => InvokeHandlerSafely(callback, sender, eventArgs)).ToList();

            //Await all tasks, errors are captured from the tasks and returned
            await Task.WhenAll(tasks).ConfigureAwait(false);
        }
        catch (Exception allTaskException)
        {
            throw new AggregateException(allTaskException);
        }

        List<Exception>? exceptions = null;

        foreach (Task<Task> parallelTask in tasks)
        {
            // Handler failures arrive through the second branch as a faulted inner Task; the first
            // branch covers a fault of the wrapper task itself.
            if (parallelTask is { IsFaulted: true, Exception.InnerExceptions: not null })
            {
                exceptions ??= [];

                exceptions.AddRange(parallelTask.Exception.InnerExceptions);
            }
            else if (parallelTask.Result is { IsFaulted: true, Exception.InnerExceptions: not null })
            {
                exceptions ??= [];

                exceptions.AddRange(parallelTask.Result.Exception.InnerExceptions);
            }
        }

        // For example, three handlers where two throw produce one AggregateException holding those
        // two exceptions.
        if (exceptions != null && exceptions.Count > 0)
            throw new AggregateException(exceptions);
    }

    private async Task<Task> InvokeHandlerSafely(Func<object, TEventArgs, Task> handler, object sender,
        TEventArgs eventArgs)
    {
        try
        {
            // Both a synchronous throw and a faulted returned task from the handler end up in the
            // catch.
            await handler(sender, eventArgs).ConfigureAwait(false);

            return Task.CompletedTask;
        }
        catch (Exception e)
        {
            return Task.FromException(e);
        }
    }

    #endregion Unsubscribing
}
