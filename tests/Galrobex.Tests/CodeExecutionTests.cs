/*
 * Code execution (Galrobex.CodeExecution): C# compiled with the stand-in usings and the entry-point
 * wrapper, run by the isolated code executor with the space's folders; compile errors and the
 * code's own exceptions come back to the caller, and the code's HTTP calls go out through the host.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Calcium.Logging;
using Galrobex.CodeExecution;
using Galrobex.CodeExecution.AssemblyModel;
using Galrobex.CodeExecution.Executor;
using Galrobex.CodeExecution.StandIns;
using Galrobex.CodeExecution.UserFacingExceptions;
using Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;
using Microsoft.CodeAnalysis;

namespace Galrobex.Tests;

public class CodeExecutionTests
{
    readonly string root = Directory.CreateTempSubdirectory("galrobex-code-").FullName;

    static string EntryPoint(string body) =>
        "using System;\nusing System.IO;\nnamespace AssistantCode\n{\n\tpublic class EntryPoint\n\t{\n\t\tpublic async System.Threading.Tasks.Task<object?> RunAsync()\n\t\t{\n" + body + "\n\t\t}\n\t}\n}";

    bool TryCompile(string code, out byte[] assembly, out byte[] pdb, out IEnumerable<Diagnostic> errors)
    {
        string assemblies = Path.Combine(root, "assemblies");
        Directory.CreateDirectory(Path.Combine(assemblies, "Tools"));
        Directory.CreateSymbolicLink(Path.Combine(assemblies, "Fcl"), RuntimeEnvironment.GetRuntimeDirectory());
        Dependency.Register(new ReferencesResolver.ResolverArgs(assemblies));
        var compiler = new StringCompiler();
        compiler.AddReferences(new ReferencesResolver(new ReferencesResolver.ResolverArgs(assemblies)).AllReferences);
        bool compiled = compiler.TryCompile(new StandInUsingsGenerator().GetUsingsString() + code + EntryPointCSCode.Code, out assembly, out pdb, out var diagnostics);
        errors = diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error);
        return compiled;
    }

    async Task<ExecuteResult> RunAsync(string code, CodeExecutionDirectories directories)
    {
        Assert.True(TryCompile(code, out var assembly, out var pdb, out _));
        Dependency.ResolveOrRegister<ILog>(() => new Calcium.Logging.Loggers.DebugLog());
        using var executor = Dependency.Resolve<IIsolatedCodeExecutor>();
        return await executor.Execute(new ExecuteRequest
        {
            AssemblyBytes = assembly, PdbBytes = pdb, Directories = directories,
            VirtualDirectoryPath = directories.HomeDirectory.VirtualPath,
            TypeFullName = EntryPointCSCode.TypeFullName, MethodName = EntryPointCSCode.MethodName,
        });
    }

    CodeExecutionDirectories CreateDirectories()
    {
        var directories = new DirectoryLayoutFactory().Create(Path.Combine(root, "store"), Guid.NewGuid(), Guid.NewGuid());
        foreach (var directory in directories.DirectorySet.PreOpenedDirectories)
            Directory.CreateDirectory(directory.PhysicalPath);
        return directories;
    }

    /// <summary>A loopback HTTP server that answers each request with the given type and body.</summary>
    static HttpListener Serve(string contentType, Func<HttpListenerRequest, byte[]> body, out string url)
    {
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/";
        tcp.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                context.Response.ContentType = contentType;
                await context.Response.OutputStream.WriteAsync(body(context.Request));
                context.Response.Close();
            }
        });
        return listener;
    }

    [Fact]
    public async Task CodeRunsInTheSpaceHomeFolderAndReturnsItsValueAsJson()
    {
        var directories = CreateDirectories();

        var result = await RunAsync(EntryPoint("\t\t\tFile.WriteAllText(\"notes.txt\", \"kept\");\n\t\t\treturn new[] { 6 * 7 };"), directories);

        Assert.Equal("[42]", result.ReturnValueAsJson);
        Assert.Equal("kept", File.ReadAllText(Path.Combine(directories.HomeDirectory.PhysicalPath, "notes.txt")));
    }

    [Fact]
    public void CompileErrorGivesTheCodesLineAndColumn()
    {
        Assert.False(TryCompile(EntryPoint("\t\t\tint count = \"many\";\n\t\t\treturn count;"), out _, out _, out var errors));

        var position = Assert.Single(errors).Location.GetLineSpan().StartLinePosition;
        Assert.Equal((9, 16), (position.Line + 1, position.Character + 1));
    }

    [Fact]
    public async Task InstructionsExampleIsARequestOfJsonWithTheCodeInIt()
    {
        string assemblies = Directory.CreateDirectory(Path.Combine(root, "assemblies", "Tools")).Parent!.FullName;
        File.Copy(typeof(StringCompiler).Assembly.Location, Path.Combine(assemblies, "Tools", "Example.dll"));
        Dependency.Register<INuGetPackagesProvider>(new NuGetPackagesProvider(new CodeExecutionPluginSettings { IsolatedStorageDirectory = root, DirectoryNameGeneratorKey = "", IsolatedAssembliesDirectory = assemblies }));

        string text = (await new CodeExecutionInstructionsProvider().GetContextFreeInstructionsAsync(default))!.Text;

        string example = text[text.IndexOf('{', text.IndexOf("update a Github repo"))..(text.LastIndexOf('}') + 1)];
        var request = System.Text.Json.JsonDocument.Parse(example).RootElement.GetProperty("apiCalls")[0].GetProperty("requestBody");
        Assert.Contains("string repoOwner = \"ExampleOwner\";", request.GetProperty("csharpCode").GetString());
    }

    [Fact]
    public async Task ExceptionOfTheCodeComesBackAsCodeExecutionException()
    {
        var exception = await Assert.ThrowsAsync<CodeExecutionException>(() =>
            RunAsync(EntryPoint("\t\t\tthrow new InvalidOperationException(\"no such account\");"), CreateDirectories()));

        Assert.StartsWith("InvalidOperationException: no such account.", exception.Message);
    }

    [Fact]
    public async Task PictureTheCodeDownloadsKeepsItsBytes()
    {
        using var server = Serve("image/png", _ => [137, 80, 78, 71, 0, 255], out string url);

        var result = await RunAsync(EntryPoint($"\t\t\tvar response = await new HttpClient().GetAsync(\"{url}\");\n\t\t\treturn await response.Content.ReadAsByteArrayAsync();"), CreateDirectories());

        Assert.Equal("\"iVBORwD/\"", result.ReturnValueAsJson);
    }

    [Fact]
    public async Task FormTheCodePostsKeepsARepeatedField()
    {
        using var server = Serve("text/plain", request => new BinaryReader(request.InputStream).ReadBytes((int)request.ContentLength64), out string url);

        var result = await RunAsync(EntryPoint($"\t\t\tvar form = new System.Net.Http.FormUrlEncodedContent([new(\"tag\", \"red\"), new(\"tag\", \"blue\")]);\n\t\t\tvar response = await new HttpClient().PostAsync(\"{url}\", form);\n\t\t\treturn await response.Content.ReadAsStringAsync();"), CreateDirectories());

        Assert.Equal("\"tag=red\\u0026tag=blue\"", result.ReturnValueAsJson);
    }

    [Fact]
    public async Task FileAndPictureTheCodePostsKeepTheirBytes()
    {
        using var server = Serve("text/plain", request => System.Text.Encoding.ASCII.GetBytes(Convert.ToBase64String(new BinaryReader(request.InputStream).ReadBytes((int)request.ContentLength64))), out string url);
        string form = "new System.Net.Http.MultipartFormDataContent { { new System.Net.Http.ByteArrayContent([255, 0, 195, 40]), \"file\", \"a.bin\" } }";
        string picture = "new System.Net.Http.StringContent(\"<svg/>\", System.Text.Encoding.UTF8, \"image/svg+xml\")";

        var result = await RunAsync(EntryPoint($"\t\t\tvar client = new HttpClient();\n\t\t\treturn new[] {{ await (await client.PostAsync(\"{url}\", {form})).Content.ReadAsStringAsync(), await (await client.PostAsync(\"{url}\", {picture})).Content.ReadAsStringAsync() }};"), CreateDirectories());

        var bodies = System.Text.Json.JsonSerializer.Deserialize<string[]>(result.ReturnValueAsJson)!.Select(Convert.FromBase64String).ToArray();
        Assert.Contains("\r\n\r\n\u00ff\u0000\u00c3(\r\n", System.Text.Encoding.Latin1.GetString(bodies[0]));
        Assert.Equal("<svg/>", System.Text.Encoding.UTF8.GetString(bodies[1]));
    }
}
