/*
 * Carries status-bar text. A SetStatusBarMessage wraps the string, and StatusBarVM.SetStatus shows
 * it, then schedules a thread-pool task that waits ten seconds and shows the ready message on the
 * Avalonia UI thread. Each new message cancels the wait started for the previous one.
 */
using Avalonia.Threading;
using Calcium;
using Calcium.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

namespace Galrobex.Shell.Commanding.StatusBarModel;

public class SetStatusBarMessage
{
    public string Message
    {
        get;
    }
    
    public SetStatusBarMessage(string message)
    {
        Message = message;
    }
}

[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class StatusBarVM : ObservableBase
{
    #region Reaction Messages
    
    private readonly Func<string> getReadyMessage;

    private string statusMessage;
    public string StatusMessage
    {
        get => statusMessage;
        protected set => Set(ref statusMessage, value);
    }
    
    #endregion
    
    #region Buttons

    /// <summary>
    /// Buttons on the left-hand side of the statusbar.
    /// </summary>
    public ObservableCollection<ButtonVM> ButtonsLeft { get; } = new ObservableCollection<ButtonVM>();
    
    #endregion
    
    #region Constructor

    public StatusBarVM(Func<string> getReadyMessage)
        : base(true)
    {
        this.getReadyMessage = getReadyMessage ?? throw new ArgumentNullException(nameof(getReadyMessage));
    }
    
    #endregion
    
    #region Reset Status Text

    /// <summary>
    /// Delay in milliseconds before the message gives way to the ready message: 10000 = 10 seconds.
    /// </summary>
    private const int ResetStatusDelayMS = 10000;

    private  CancellationTokenSource resetTextCancellationTokenSource;

    public void SetStatus(SetStatusBarMessage message)
    {
        try
        {
            // Cancelling the earlier wait keeps an older timer from replacing the new text; any
            // exception from cancelling is ignored so the new message is still shown.
            resetTextCancellationTokenSource?.Cancel();
        }
        catch (Exception)
        {
        }

        resetTextCancellationTokenSource = new CancellationTokenSource();

        this.StatusMessage = message.Message;

        Dependency.Resolve<Galrobex.Shell.ComponentModel.ISafeExecutor>().RunOnThreadPool(async () =>
        {
            await Task.Delay(ResetStatusDelayMS, resetTextCancellationTokenSource.Token).ConfigureAwait(false);
            
            // The property is set through the UI dispatcher because the wait resumed on a
            // thread-pool thread after ConfigureAwait(false).
            await Dispatcher.UIThread.InvokeAsync(() => this.StatusMessage = getReadyMessage());
        });
    }

    #endregion
}
