/*
 * What the client's job tests stand on: the server stand-in run as its own process on a free
 * loopback port, reading the setup key and confirmation codes from its log; a user at the screen,
 * who answers the client's dialogs; and the client itself, started once per test run the way the
 * App starts it.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Avalonia;
using Avalonia.Headless;
using Calcium.DialogModel;
using Calcium.Services;
using Galrobex.Platform;
using Galrobex.Platform.Logging;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;

namespace Galrobex.Tests;

sealed class StandInServer : IDisposable
{
    readonly Process process;
    readonly ConcurrentDictionary<string, string> codes = new();
    readonly TaskCompletionSource<Guid> setupKey = new();

    StandInServer(int port)
    {
        Url = $"http://127.0.0.1:{port}";
        // The stand-in is built beside this project, in the same configuration.
        string testProject = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../.."));
        string output = Path.GetRelativePath(testProject, AppContext.BaseDirectory);
        string dll = Path.Combine(testProject, "../../stubs/Server", output, "Galrobex.ServerStandIn.dll");
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        start.ArgumentList.Add(dll);
        start.ArgumentList.Add("--urls");
        start.ArgumentList.Add(Url);
        start.Environment["Logging__LogLevel__Default"] = "Warning";
        process = Process.Start(start)!;
        process.OutputDataReceived += (_, e) => Read(e.Data);
        process.BeginOutputReadLine();
    }

    public string Url { get; }

    public Task<Guid> SetupKey => setupKey.Task.WaitAsync(TimeSpan.FromSeconds(30));

    public static async Task<StandInServer> StartAsync()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var server = new StandInServer(port);
        await server.SetupKey;
        using var http = new HttpClient();
        await Client.Until(async () => (await http.GetAsync(server.Url + "/api/v1/server-version/semantic")).IsSuccessStatusCode);
        return server;
    }

    void Read(string? line)
    {
        if (line is null)
            return;
        if (line.Contains("Setup access key: "))
            setupKey.TrySetResult(Guid.Parse(line[(line.LastIndexOf(' ') + 1)..]));
        const string codeFor = "Confirmation code for ";
        if (line.Contains(codeFor))
        {
            string[] parts = line[(line.IndexOf(codeFor) + codeFor.Length)..].Split(": ");
            codes[parts[0]] = parts[1];
        }
    }

    public async Task<string> ConfirmationCodeFor(string email)
    {
        await Client.Until(() => codes.ContainsKey(email));
        return codes[email];
    }

    public void Dispose()
    {
        process.Kill();
        process.Dispose();
    }
}

/// <summary>Answers the client's dialogs: each text question takes the next queued answer, each
/// shown dialog stays open until the client closes it, and messages are noted.</summary>
sealed class UserAtTheScreen : DialogServiceBase
{
    public ConcurrentQueue<string> Answers { get; } = new();

    public ConcurrentQueue<object> Dialogs { get; } = new();

    public ConcurrentQueue<string> Messages { get; } = new();

    public override Task<int?> ShowDialogAsync(object body, IEnumerable<object>? buttons, string? caption = null,
        int defaultAcceptButtonIndex = -1, DialogController? dialogController = null)
    {
        var closed = new TaskCompletionSource<int?>();
        if (dialogController != null)
        {
            dialogController.CloseRequested += (_, _) => closed.TrySetResult(null);
            controllers.Enqueue(dialogController);
        }
        Dialogs.Enqueue(body);
        return closed.Task;
    }

    readonly ConcurrentQueue<DialogController> controllers = new();

    /// <summary>Closes what is still open and forgets what was shown.</summary>
    public void CloseDialogs()
    {
        while (controllers.TryDequeue(out var controller))
            controller.Close();
        Dialogs.Clear();
        Messages.Clear();
    }

    public override Task<DialogResult> ShowDialogAsync(object body, string? caption, DialogButton dialogButton = DialogButton.OK,
        DialogImage dialogImage = DialogImage.None, DialogController? dialogController = null)
    {
        Messages.Enqueue(body.ToString()!);
        return Task.FromResult(DialogResult.OK);
    }

    public override Task<object?> ShowToastAsync(ToastParameters toastParameters) => Task.FromResult<object?>(null);

    public override Task<QuestionResponse<TResponse>> AskQuestionAsync<TResponse>(IQuestion<TResponse> question)
    {
        Answers.TryDequeue(out string? answer);
        var response = new TextResponse(answer is null ? OkCancelQuestionResult.Cancel : OkCancelQuestionResult.Okay, answer);
        return Task.FromResult(new QuestionResponse<TResponse>((TResponse)(object)response, question));
    }
}

static class Client
{
    static readonly SemaphoreSlim startGate = new(1, 1);
    static readonly Lazy<HeadlessUnitTestSession> session = new(() => HeadlessUnitTestSession.StartNew(typeof(Application), AvaloniaTestIsolationLevel.PerAssembly));

    public static UserAtTheScreen User { get; } = new();

    /// <summary>Runs work on the UI thread of a headless Avalonia session, as the client's views
    /// would; its awaits come back to that thread.</summary>
    public static Task OnUIThread(Func<Task> work) => session.Value.Dispatch(async () =>
    {
        await work();
        return true;
    }, CancellationToken.None);

    /// <summary>Runs the App's start once: the data folders, the log and both bootstrappers.</summary>
    public static async Task StartAsync()
    {
        await startGate.WaitAsync();
        try
        {
            if (Dependency.IsRegistered<UserAtTheScreen>())
                return;
            var folder = Directory.CreateTempSubdirectory("galrobex-jobs-").FullName;
            DeploymentConfigForShell.LocalFolderPathFunc = () => folder;
            var resolver = Galrobex.Platform.Client.App.GetDataDirectoryResolver();
            ((DataDirectoryResolver)resolver).ForcedProfileKey = Path.GetFileName(folder);
            Dependency.Register(resolver);
            Dependency.Register(new LogInitializer().InitializeLog(folder));
            await new ShellBootstrapper().RunAsync(new ShellBootstrapper.RunArgs { DoNotRegisterLog = true });
            await new ClientBootstrapper().RunAsync();
            Dependency.Register<IDialogService>(User);
            Dependency.Register(User);
        }
        finally
        {
            startGate.Release();
        }
    }

    /// <summary>Waits for a condition to hold.</summary>
    public static Task Until(Func<bool> condition) => Until(() => Task.FromResult(condition()));

    public static async Task Until(Func<Task<bool>> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (true)
        {
            try
            {
                if (await condition())
                    return;
            }
            catch (HttpRequestException) when (DateTime.UtcNow < deadline)
            {
            }
            if (DateTime.UtcNow > deadline)
                throw new TimeoutException("The client did not get there in time.");
            await Task.Delay(50);
        }
    }
}
