/*
 * Starts the desktop client. It resets a file-based startup log, then wires the global error
 * handlers and the protocol registrar, and runs the Velopack hooks before handing control to
 * Avalonia. Velopack's Run may call the install, uninstall or first-run callbacks; the first-run
 * callback sets a local flag that is copied into App before the UI starts. A failure anywhere in
 * startup is logged as fatal, the log is opened for the user, and the exception is rethrown. The
 * unobserved-task handler checks and sets a static flag before opening the log.
 */
using System.Diagnostics;
using Avalonia;
using ReactiveUI.Avalonia;
using Calcium;
using Galrobex.Platform.Client.Desktop.ApplicationModel.LaunchProtocol;
using Galrobex.Platform.ApplicationModel.InstallationModel;
using Galrobex.Shell.Logging;
using Velopack;
using Velopack.Logging;
using Task = System.Threading.Tasks.Task;

namespace Galrobex.Platform.Client.Desktop;

class Program
{
    // Initialization code. Don't use any Avalonia, third-party APIs or any
    // SynchronizationContext-reliant code before AppMain is called: things aren't initialized
    // yet and stuff might break.
    [STAThread]
    public static async Task Main(string[] args)
    {
        // Logging setup has its own try, so a failure here only reaches the console and startup
        // continues.
        try
        {
            BarebonesLogger.SetLoggerInstance(new BarebonesLoggerForDesktop("Startup.log"));
            // Clears the log so that it covers only this launch.
            BarebonesLogger.Instance.ClearAsync().GetAwaiter().GetResult();
        }
        catch (Exception loggerSetupException)
        {
            Console.WriteLine("Unable to initialize raw startup log." + loggerSetupException);
        }

        try
        {
            DeploymentConfig.Instance.ClientPlatformTarget = DeploymentConfig.ClientPlatform.Desktop;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
            // This AppContext switch allows HTTP/2 over unencrypted connections in
            // SocketsHttpHandler, and it must be set before any handler is created.
            AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
            Dependency.Register<IProtocolRegistrar, WindowsProtocolRegistrar>();
            // Captured by the OnFirstRun lambda; it can become true only inside the Run call
            // below.
            var justInstalled = false;
            var velopackApp = VelopackApp.Build().SetLogger(new VelopackLoggerShim()).OnFirstRun(v => 
            {
                justInstalled = true;
            });

            if (OperatingSystem.IsWindows())
            {
                velopackApp = velopackApp.OnAfterInstallFastCallback(OnInstall);
                velopackApp = velopackApp.OnBeforeUninstallFastCallback(OnUninstall);
            }
            
            // Velopack processes its hooks inside this call, so the first-run flag is read only
            // after it returns.
            velopackApp.Run();
            if (justInstalled)
            {
                App.RespondToInstalledOnly = true;
            }

            // Blocks until the desktop lifetime shuts down, normally when the last window closes.
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }
        catch (Exception unhandledException)
        {
            // Breaks into an attached debugger before logging, so the failure can be inspected
            // where it happened.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }

            await BarebonesLogger.Instance.FatalAsync("Main method", unhandledException);
            OpenLogInDefaultReader();
            // Rethrows after logging so the process still ends with the original error.
            throw;
        }
    }

    private static void OpenLogInDefaultReader()
    {
        ((IBarebonesLoggerForDesktop)BarebonesLogger.Instance).OpenLogInDefaultReader();
    }

    // Avalonia configuration, don't remove; also used by visual designer.
    public static AppBuilder BuildAvaloniaApp()
    {
        // Debug builds send Avalonia warnings to trace output; other builds send errors only.
        var level = DeploymentConfig.DebugBuild ? Avalonia.Logging.LogEventLevel.Warning : Avalonia.Logging.LogEventLevel.Error;
       
        return AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .WithInterFont()
            .LogToTrace(level)
            .UseReactiveUI(_ => { });
    }

    /// <summary>
    /// Only the unobserved-task handler reads or sets this; the unhandled-exception handler opens
    /// the log every time.
    /// </summary>
    private static bool logOpened;

    private static readonly object logOpenedLock = new object();

    /// <summary>
    /// Marking the exception observed stops the runtime from escalating it, and the logging runs on
    /// a pooled task, not on the thread that raised the event.
    /// </summary>
    private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        e.SetObserved();
        Task.Run(async () =>
        {
            try
            {
                await BarebonesLogger.Instance.WarnAsync("Unobserved exception occurred.", e.Exception);
                lock (logOpenedLock)
                {
                    if (!logOpened)
                    {
                        logOpened = true;
                        OpenLogInDefaultReader();
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors raised while logging go only to the console, so the handler never throws.
                Console.WriteLine(exception);
            }
        });
    }
    
    /// <summary>
    /// Both install hooks ignore the version they are given.
    /// </summary>
    static void OnUninstall(SemanticVersion v)
    {
        new Uninstaller().RunSafely();
    }

    static void OnInstall(SemanticVersion v)
    {
        new Installer().RunSafely();
    }

    private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // The handler waits for this task so the entry is written before the process ends.
        Task.Run(async () =>
        {
            try
            {
                // ExceptionObject need not be an Exception; in that case null is logged as the
                // exception.
                await BarebonesLogger.Instance.WarnAsync("Unhandled exception occurred.", e.ExceptionObject as Exception);
                OpenLogInDefaultReader();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }).GetAwaiter().GetResult();
    }
}

/// <summary>
/// Routes Velopack's internal log messages into BarebonesLogger without waiting for the write.
/// </summary>
internal class VelopackLoggerShim : IVelopackLogger
{
    public void Log(VelopackLogLevel logLevel, string message, Exception exception)
    {
        // Entries with neither text nor an exception are dropped; a null message with an exception
        // is logged as an empty string.
        if (string.IsNullOrWhiteSpace(message) && exception == null)
        {
            return;
        }
        
        BarebonesLogger.Instance.WriteAsync(ConvertLogLevel(logLevel), message ?? string.Empty, exception).NoSync();
    }

    private Calcium.Logging.LogLevel ConvertLogLevel(VelopackLogLevel logLevel)
    {
        switch (logLevel)
        {
            case VelopackLogLevel.Trace:
                return Calcium.Logging.LogLevel.Trace;
            case VelopackLogLevel.Debug:
                return Calcium.Logging.LogLevel.Debug;
            case VelopackLogLevel.Information:
                return Calcium.Logging.LogLevel.Info;
            case VelopackLogLevel.Warning:
                return Calcium.Logging.LogLevel.Warn;
            case VelopackLogLevel.Error:
                return Calcium.Logging.LogLevel.Error;
            case VelopackLogLevel.Critical:
                return Calcium.Logging.LogLevel.Fatal;
            default:
                // Any value outside the six known levels throws.
                throw new ArgumentOutOfRangeException(nameof(logLevel), logLevel, "Unknown VelopackLogLevel");
        }
    }
}
