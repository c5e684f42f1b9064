/*
 * Runs client startup once Avalonia has finished framework setup. The first command-line argument
 * may hold a deep link, and the data-directory resolver and the log are registered before the
 * shell bootstrapper and then the client bootstrapper run. It then applies the saved theme,
 * publishes Launching, builds the main window or the browser root to suit the lifetime, and
 * publishes Launched. Closing is published when a desktop shutdown is requested or when the
 * browser root leaves the visual tree. Only the desktop path lets a subscriber cancel shutdown.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.Theming;
using Galrobex.Platform;
using Galrobex.Platform.ApplicationModel.LaunchProtocol;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Logging;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.UI;
using Galrobex.Threading;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
namespace Galrobex.Platform.Client;

public class App : Application
{
    private static readonly OneTimeGate startupGate = new OneTimeGate();

    public static bool RespondToInstalledOnly { get; set; } = false;

    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Returns a new resolver on every call, always with the same company, product and channel
    /// names, so every caller resolves the same folders.
    /// </summary>
    public static IDataDirectoryResolver GetDataDirectoryResolver()
    {
        return new DataDirectoryResolver
        {
            CompanyName = "Galrobex",
            ProductName = "GalrobexConsole",
            ChannelName = "Default"
        };
    }

    private void ShowInstallationCompleteWindow()
    {
        switch (ApplicationLifetime)
        {
            case IClassicDesktopStyleApplicationLifetime desktop:
                desktop.MainWindow = new InstallationCompleteWindow();
                break;

            case ISingleViewApplicationLifetime single:
                single.MainView = new InstallationCompleteContent();
                break;
        }
    }

    /// <summary>
    /// The async startup is not awaited, so this override returns at the first await inside it and
    /// the remaining steps run afterwards.
    /// </summary>
    public override void OnFrameworkInitializationCompleted()
    {
        OnFrameworkInitializationCompletedAsync().ContinueWith(
            t => global::Avalonia.Threading.Dispatcher.UIThread.Post(
                () => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(t.Exception.GetBaseException()).Throw()),
            TaskContinuationOptions.OnlyOnFaulted);
        base.OnFrameworkInitializationCompleted();
    }

    public async Task OnFrameworkInitializationCompletedAsync()
    {
        bool respondToInstalledOnly = RespondToInstalledOnly;

        string[] args = null;
        DeepLink deepLink = null;
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktopLifetimeWithArgs)
        {
            args = desktopLifetimeWithArgs.Args;
            // A deep link is read only from the first argument and only under the desktop
            // lifetime, and it is registered only when parsing succeeds.
            if (args is { Length: > 0 })
            {
                var deepLinkParser = new DeepLinkParser();
                if (DeepLinkParser.TryParse(args[0], out deepLink))
                {
                    Dependency.Register(deepLink);
                }
            }
        }

        args ??= Array.Empty<string>();

        IDataDirectoryResolver dataDirectoryResolver = GetDataDirectoryResolver();
        Dependency.Register(dataDirectoryResolver);

        var appDataDirectory = dataDirectoryResolver.GetAppDataDirectory();

        var logInitializer = new LogInitializer();
        // The log is written under the app data folder and registered before the shell run, which
        // is given DoNotRegisterLog.
        ILog log = logInitializer.InitializeLog(appDataDirectory);
        Dependency.Register(log);

        log.Info("Client Application starting.");

        var shellRunArgs = new ShellBootstrapper.RunArgs()
        {
            DoNotRegisterLog = true
        };
        await new ShellBootstrapper().RunAsync(shellRunArgs);

        ClientBootstrapper clientBootstrapper = new ClientBootstrapper();

        try
        {
            // Client bootstrapping gets at most 20 seconds. On timeout a ClientException with the
            // localized timeout message is thrown, and none of the later steps run.
            await clientBootstrapper.RunAsync().WaitAsync(TimeSpan.FromMilliseconds(20000));
        }
        catch (TimeoutException x)
        {
            throw new ClientException(Localizability.ClientResources.Global_TimeoutError_Message, x);
        }

        // The theme comes from saved client settings and is set before any window or view is
        // created.
        ThemeType themeType = ClientSettings.Instance.ThemeSettings.ThemeType;
        this.RequestedThemeVariant = themeType.ToAvaloniaThemeVariant();
        var exec = Dependency.Resolve<ISafeExecutor>();

        try
        {
            // Launching is published through the safe executor with a 3-second limit. A timeout is
            // only logged, so startup continues without waiting for slow subscribers.
            await exec.ExecuteSafelyAsync(() =>
            {
                return Dependency
                    .Resolve<IMessenger>()
                    .PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Launching));
            })
                .WaitAsync(TimeSpan.FromMilliseconds(3000));
        }
        catch (TimeoutException x)
        {
            log.Error("PublishLaunching didn't complete in specified timeout period.", x);
        }

        // The desktop lifetime gets a MainWindow plus a shutdown handler. The single-view lifetime
        // used in the browser gets a MainBrowserRoot.
        switch (ApplicationLifetime)
        {
            case IClassicDesktopStyleApplicationLifetime desktop:
                desktop.MainWindow = new MainWindow
                {
                    DataContext = new MainWindowVM()
                };
                desktop.ShutdownRequested += HandleShutdownRequestedOnDesktop;
                break;
            case ISingleViewApplicationLifetime single:
                var root = new MainBrowserRoot { DataContext = new MainBrowserRootVM() };
                // In the browser, Closing is published when the root detaches and is awaited for
                // at most 5 seconds. Nothing here reads Cancelled, so closing cannot be stopped.
                root.DetachedFromVisualTree += async (sender, e) =>
                {
                    ApplicationLifeCycleMessage msg = new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Closing);
                    try
                    {
                        await Calcium.Dependency.Resolve<IMessenger>()
                            .PublishAsync(msg)
                            .WaitAsync(TimeSpan.FromMilliseconds(5000));
                    }
                    catch (TimeoutException x)
                    {
                        log.Error("PublishClosing didn't complete in specified timeout period.", x);
                    }
                };
                single.MainView = root;
                break;
        }

        // Launched is published only after the main window or view is assigned, and this publish
        // has no time limit.
        await exec.ExecuteSafelyAsync(() =>
        {
            return Dependency
                .Resolve<IMessenger>()
                .PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Launched));
        });

        base.OnFrameworkInitializationCompleted();
    }

    private void HandleShutdownRequestedOnDesktop(object sender, ShutdownRequestedEventArgs e)
    {
        try
        {
            ApplicationLifeCycleMessage msg = new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Closing);
            Task pub = Dependency.Resolve<IMessenger>().PublishAsync(msg);
            // Blocks the calling thread for up to 10 seconds while Closing is published. If the
            // delay wins, the handler returns and shutdown goes ahead.
            Task wait = Task.WhenAny(pub, Task.Delay(10000)).GetAwaiter().GetResult();
            if (wait != pub)
                return;

            // A subscriber that sets Cancelled on the message keeps the application open.
            if (msg.Cancelled)
                e.Cancel = true;
        }
        catch (Exception ex)
        {
            // Any exception is written to the console and shutdown is not cancelled.
            Console.WriteLine("Exception raised at shutdown: " + ex + ex.StackTrace);
        }
    }
}
