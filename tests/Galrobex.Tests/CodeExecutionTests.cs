/*
 * Code execution (006): C# compiled with the stand-in usings and the entry-point wrapper, run by the
 * isolated code executor with the space's folders; compile errors and the code's own exceptions
 * come back to the caller.
 */
using System.Runtime.InteropServices;
using Calcium.Logging;
using Galrobex.CodeExecution;
using Galrobex.CodeExecution.Executor;
using Galrobex.CodeExecution.StandIns;
using Galrobex.CodeExecution.UserFacingExceptions;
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
    public async Task ExceptionOfTheCodeComesBackAsCodeExecutionException()
    {
        var exception = await Assert.ThrowsAsync<CodeExecutionException>(() =>
            RunAsync(EntryPoint("\t\t\tthrow new InvalidOperationException(\"no such account\");"), CreateDirectories()));

        Assert.StartsWith("InvalidOperationException: no such account.", exception.Message);
    }
}
