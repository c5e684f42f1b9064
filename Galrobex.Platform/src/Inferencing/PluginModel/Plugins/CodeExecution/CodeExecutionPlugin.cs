using System.Text;
using Calcium;
using Calcium.Logging;
using Microsoft.CodeAnalysis;
using Galrobex.CodeExecution;
using Galrobex.CodeExecution.Executor;
using Galrobex.CodeExecution.StandIns;
using Galrobex.CodeExecution.UserFacingExceptions;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel.ApiTokenReplacement;
using Galrobex.Platform.Inferencing.StatusMessaging;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.Text;
using Galrobex.Threading;

namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;

/// <inheritdoc />
internal class CodeExecutionPlugin : ICodeExecutionPlugin, IContextualMessageProvider
{
    //---------------------------------------------------------------------------------
    // Fields
    //---------------------------------------------------------------------------------

    private readonly IPreOpenedDirectoriesProvider preOpenedDirectoriesProvider;
    private readonly CodeExecutionPluginSettings settings;
    /// <summary>
    /// Reassigned from the container on every ExecuteCode call, so it stays unset until the first
    /// call.
    /// </summary>
    private IIsolatedCodeExecutor isolatedCodeExecutor = null!;
    /// <summary>
    /// Shared across calls; it only gains references through InitAsync, which must run before
    /// TryCompile.
    /// </summary>
    private readonly StringCompiler compiler = new StringCompiler();

    /// <summary>
    /// The logger is resolved on first use, not during construction.
    /// </summary>
    private readonly Lazy<ILog> log = new Lazy<ILog>(() => Dependency.Resolve<ILog>());

    private readonly OneTimeGate initGate = new OneTimeGate();

    //---------------------------------------------------------------------------------
    // Constructor
    //---------------------------------------------------------------------------------

    public CodeExecutionPlugin(
        CodeExecutionPluginSettings settings,
        IPreOpenedDirectoriesProvider preOpenedDirectoriesProvider)
    {
        // The constructor rejects settings whose IsValid check fails, naming each bad property,
        // e.g. "settings is not valid: IsolatedStorageDirectory".
        this.settings = AssertArg.IsNotNull(settings, nameof(settings));
        if (!settings.IsValid(out var invalidProperties))
            throw new ArgumentException("settings is not valid: " + string.Join(", ", invalidProperties));

        this.preOpenedDirectoriesProvider =
            AssertArg.IsNotNull(preOpenedDirectoriesProvider, nameof(preOpenedDirectoriesProvider));
    }

    //---------------------------------------------------------------------------------
    // Methods
    //---------------------------------------------------------------------------------

    /// <inheritdoc />
    public async Task<IEnumerable<StatusMessage>> GetStatusMessagesAsync(
        StatusScenario statusScenario, PluginCompositeContext pluginContext, ILog log)
    {
        // Only the default scenario produces a directory listing; every other scenario gets no
        // messages.
        if (statusScenario != default)
            return Array.Empty<StatusMessage>();

        var spaceId = AssertArg.IsGreaterThanZero(pluginContext.SpaceId, nameof(pluginContext.SpaceId));
        var cancellationToken = pluginContext.CancellationToken;

        var contents = await Dependency
            .Resolve<IDirectoryOperations>()
            .GetDirectoryContentsAsync(spaceId, cancellationToken)
            .NoSync();

        var participant = ParticipantType.System.ToParticipantString();
        ConversationMessage message;

        // A null result or one with no items yields a fixed sentence instead of empty tables.
        if (contents == null || !contents.Items.Any())
        {
            message = new ConversationMessage(participant, "The home directory ./ is empty.");
        }
        else
        {
            // Items are converted for the model first, then split into separate directory and file
            // tables.
            var contentsForLlm = new DirectoryContentsForLlm(contents);
            var items = contentsForLlm.Items;
            var directoriesTable = items.ToDirectoriesMarkdownTable();
            var filesTable = items.ToFilesMarkdownTable();

            var sb = new StringBuilder();
            sb.AppendLineUnix("The following describes the directory structure and files:")
                .AppendLineUnix()
                .AppendLineUnix("## Directories")
                .AppendLineUnix(directoriesTable)
                .AppendLineUnix()
                .AppendLineUnix("## Files")
                .AppendLineUnix(filesTable);

            message = new ConversationMessage(participant, sb.ToString());
        }

        // The single message is attributed to the system participant and shown at the
        // ProductEngineer visibility level.
        return new List<StatusMessage>()
        {
            new StatusMessage()
            {
                SystemMessage = message,
                VisibilityLevelId = TranscriptVisibilityLevelId.ProductEngineer,
            },
        };
    }

    /// <inheritdoc />
    /// <exception cref="UnprocessableContentException">
    /// If the C# code is not valid, or the function throws an exception.
    /// </exception>
    public async Task<ExecuteCodeResponse> ExecuteCode(ExecuteCodeRequest request, PluginContext pluginContext)
    {
        // Blank code is rejected, and the error names the JSON property "csharpCode".
        var csharpCode = AssertArgPlugin.IsNotNullOrWhitespace(request.CSharpCode, ExecuteCodeRequest.CsharpCodeJsonName);

        var result = await Dependency
            .Resolve<IApiTokenReplacer>()
            .ReplaceAsync(csharpCode, pluginContext)
            .NoSync();

        var replacedCsharpCode = result.Text;

        // The debug log records the code as sent, before token substitution.
        if (log.Value.DebugEnabled)
            log.Value.Debug("CodeExecutionPlugin, request.CSharpCode: " + csharpCode);
        
        csharpCode = null;


        // Substitution that leaves nothing but whitespace cannot be compiled, so it is rejected
        // here.
        if (string.IsNullOrWhiteSpace(replacedCsharpCode))
            throw new UnprocessableContentException("Token replacement resulted in empty string");
            
        // AI entry point
        replacedCsharpCode = replacedCsharpCode + EntryPointCSCode.Code;

        var cancellationToken = pluginContext.CancellationToken;

        // Get directories
        var directories =
            await this.preOpenedDirectoriesProvider.ProvideAsync(pluginContext.SpaceId, cancellationToken).NoSync();

        // The resolver arguments are registered on every call, ahead of resolving the executor.
        Dependency.Register<ReferencesResolver.ResolverArgs>(
            new ReferencesResolver.ResolverArgs(settings.IsolatedAssembliesDirectory));

        isolatedCodeExecutor = Dependency.Resolve<IIsolatedCodeExecutor>();

        // References must be in the compiler before TryCompile below.
        await this.InitAsync(pluginContext.CancellationToken).NoSync();

        var standInUsingsGenerator = new StandInUsingsGenerator();

        var standInContent = standInUsingsGenerator.GetUsingsString();

        // The compiled text is usings, then the submitted code, then the entry point. Diagnostic
        // line numbers therefore count from the prepended usings, not from the submitted code.
        var finalCode = standInContent + replacedCsharpCode;

        // Compile
        if (!compiler.TryCompile(finalCode, out var assemblyBytes, out var pdbBytes, out var diagnostics))
        {
            // Only Error-severity diagnostics are reported; warnings are dropped.
            var errors = new List<object>();
            foreach (var diagnostic in diagnostics)
                if (diagnostic.Severity == DiagnosticSeverity.Error)
                    errors.Add(DiagnosticToCompilationErrorConverter.Convert(diagnostic));

            throw new UnprocessableContentException("1 or more compilation errors occured.", errors);
        }

        // TypeFullName and MethodName come from EntryPointCSCode, so they match the code appended
        // above. The working path is the home directory's virtual path.
        var executeRequest = new ExecuteRequest()
        {
            AssemblyBytes = assemblyBytes,
            PdbBytes = pdbBytes,

            Directories = directories,
            VirtualDirectoryPath = directories.HomeDirectory.VirtualPath,
            TypeFullName = EntryPointCSCode.TypeFullName,
            MethodName = EntryPointCSCode.MethodName,
        };

        ExecuteResult executeResult;
        try
        {
            executeResult = await isolatedCodeExecutor.Execute(executeRequest).NoSync();
        }
        catch (CodeFormatException formatException)
        {
            // Format failures are rewrapped with their message so the caller sees an
            // unprocessable-content error.
            throw new UnprocessableContentException(formatException.Message, formatException);
        }
        catch (CodeExecutionException codeExecutionException)
        {
            // This exception is meant for the consumer, so it isn't considered a server-side error.
            // The exception will propagate back to the consumer as a cause of their error.
            Dependency.Resolve<ILog>()
                .Info("CodeExecutionException occurred during execution of code.",
                    codeExecutionException);
            throw new UnprocessableContentException(
                codeExecutionException.Message, codeExecutionException);
        }

        // Per the response schema, this is absent when the code has no return statement or throws.
        var response = new ExecuteCodeResponse()
        {
            ReturnedResultInJsonFormat = executeResult.ReturnValueAsJson,
        };

        return response;
    }

    //---------------------------------------------------------------------------------
    // Methods
    //---------------------------------------------------------------------------------

    /// <inheritdoc />
    public async Task InitAsync(CancellationToken cancellationToken = default)
    {
        // When the gate is not open, nothing is added and the method returns at once.
        if (!this.initGate.IsOpen())
            return;

        // Uses the same assemblies directory as the resolver arguments registered in ExecuteCode.
        var references = new ReferencesResolver(new ReferencesResolver.ResolverArgs(settings.IsolatedAssembliesDirectory))
            .AllReferences;

        this.compiler.AddReferences(references);
    }
}

/// <summary>
/// Turns a Roslyn diagnostic into the CompilationError shape returned to the caller.
/// </summary>
internal class DiagnosticToCompilationErrorConverter
{
    internal static CompilationError Convert(Diagnostic diagnostic)
    {
        var lineSpan = diagnostic.Location.GetLineSpan();
        var lineStartPos = lineSpan.StartLinePosition;

        // Add one since c# uses 0 base numbers, but code editors use 1 base numbers.
        var lineNumber1Based = lineStartPos.Line + 1;
        var characterPosition = lineStartPos.Character + 1;

        return new CompilationError()
        {
            Error = diagnostic.GetMessage(),
            LineNumber1Based = lineNumber1Based,
            Character1Based = characterPosition,
        };
    }
}
