/*
 * The ISynchronizationContext of the UI thread: work posted from another thread runs on Avalonia's
 * dispatcher, and work from the UI thread itself runs at once.
 */
using System.Runtime.CompilerServices;
using Avalonia.Threading;
using Calcium.Concurrency;

namespace Galrobex.Shell.UI;

public class UISynchronizationContext : ISynchronizationContext
{
    private readonly Dispatcher dispatcher;

    private UISynchronizationContext(Dispatcher dispatcher)
    {
        this.dispatcher = dispatcher;
    }

    /// <summary>Binds to the dispatcher of the calling thread, which becomes the UI thread.</summary>
    public static ISynchronizationContext ForCurrentThread() => new UISynchronizationContext(Dispatcher.UIThread);

    public bool InvokeRequired => !dispatcher.CheckAccess();

    public void Post(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        if (InvokeRequired)
            dispatcher.Post(action);
        else
            action();
    }

    public void Send(Action action, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        if (InvokeRequired)
            dispatcher.Invoke(action);
        else
            action();
    }

    public async Task PostWithDeferralAsync(Action action, uint deferralDepth, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
        // Each level of deferral lets the dispatcher run one more round of queued work first.
        for (uint i = 0; i < deferralDepth; i++)
            await dispatcher.InvokeAsync(() => { }, DispatcherPriority.Background);

        await dispatcher.InvokeAsync(action);
    }
}
