/*
 * Starts the application by running the bootstrapper, with a time limit, before any UI exists. It
 * then creates a main window or a single main view, depending on the lifetime the platform
 * supplies. On desktop, a shutdown request is first published as a Closing message, and a
 * subscriber can veto it by marking the message cancelled.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Avalonia.Threading;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Calcium;
using Calcium.Services;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.UI;

namespace Galrobex.Shell;

public partial class App : Avalonia.Application
{
    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public override void OnFrameworkInitializationCompleted()
    {
        // The task is not awaited, so the framework continues while startup runs; a failure is
        // rethrown on the UI thread.
        OnFrameworkInitializationCompletedAsync().ContinueWith(
            t => Dispatcher.UIThread.Post(() => ExceptionDispatchInfo.Capture(t.Exception.GetBaseException()).Throw()),
            TaskContinuationOptions.OnlyOnFaulted);
    }

    public async Task OnFrameworkInitializationCompletedAsync()
    {
        var bootstrapper = new ShellBootstrapper();
        // WaitAsync throws a TimeoutException if bootstrapping takes longer than 15 seconds, which
        // stops the rest of startup.
        await bootstrapper.RunAsync().WaitAsync(TimeSpan.FromMilliseconds(15000));

        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            desktop.MainWindow = new MainWindow();
            desktop.ShutdownRequested += HandleShutdownRequestedOnDesktop;
        }
        else if (ApplicationLifetime is ISingleViewApplicationLifetime singleViewPlatform)
        {
            singleViewPlatform.MainView = new IdeView();
        }

        base.OnFrameworkInitializationCompleted();
    }

    private void HandleShutdownRequestedOnDesktop(object sender, ShutdownRequestedEventArgs e)
    {
        try
        {
            var message = new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Closing);
            var task = Dependency.Resolve<IMessenger>().PublishAsync(message);

            // This blocks the calling thread for up to 10 seconds. If the subscribers have not
            // finished by then, the handler returns without cancelling, so shutdown proceeds.
            if (Task.WhenAny(task, Task.Delay(10000)).GetAwaiter().GetResult() != task)
                return;

            if (message.Cancelled)
                e.Cancel = true;
        }
        catch (Exception ex)
        {
            // Any failure is written to the console and the shutdown is not cancelled.
            Console.WriteLine("Exception raised at shutdown: " + ex?.ToString() + ex.StackTrace);
        }
    }
}
