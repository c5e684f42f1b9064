/*
 * Runs a compiled user assembly inside a freshly created isolated runtime. Execute validates the
 * request, maps its directories to writable mounts, checks that the working directory lies under
 * one of them, then obtains a runtime from the runtime manager and registers the host callbacks
 * for greeting, guest logging and HTTP. Inside the runtime, GetResultAsync loads the assembly,
 * constructs the type with the virtual directory path, invokes the method and reports the outcome
 * as a one-entry dictionary. Execute turns the InternalError, FormatError and RuntimeError keys
 * into exceptions and CallResult into the returned JSON, and the /tmp mount is emptied after each
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using DotNetIsolator;
using Galrobex.CodeExecution.CallbackModel;
using Galrobex.CodeExecution.CallbackModel.HttpModel;
using Galrobex.CodeExecution.Executor;
using Galrobex.CodeExecution.Logging;
using Galrobex.CodeExecution.RuntimeHostSpecifications;
using Galrobex.CodeExecution.UserFacingExceptions;
using Wasmtime;
using CallbackCodeExecutionException = Galrobex.CodeExecution.UserFacingExceptions.CodeExecutionException;
using CallbackCodeFormatException = Galrobex.CodeExecution.UserFacingExceptions.CodeFormatException;

namespace Galrobex.CodeExecution;

/// <summary>
/// Implementation of <see cref="IIsolatedCodeExecutor" /> that uses the isolated runtime to execute code.
/// </summary>
internal partial class IsolatedCodeExecutor : IIsolatedCodeExecutor, IDisposable
{
    /// <summary>
    /// Resolved from the dependency container on first use rather than at construction.
    /// </summary>
    private readonly Lazy<ILog> log = new(() => Dependency.Resolve<ILog>());
    private readonly ReferencesResolver referencesResolver;
    private readonly IIsolatedRuntimeManager runtimeManager;
    /// <summary>
    /// Set by Dispose; Execute and both Invalidate methods check it and throw
    /// ObjectDisposedException once it is set.
    /// </summary>
    private bool isDisposed;
    public IsolatedCodeExecutor(
            ReferencesResolver referencesResolver,
            IIsolatedRuntimeManager runtimeManager)
    {
        this.referencesResolver = AssertArg.IsNotNull(referencesResolver);
        this.runtimeManager = AssertArg.IsNotNull(runtimeManager);
    }
    public async Task<ExecuteResult> Execute(ExecuteRequest executeRequest)
    {
        ObjectDisposedException.ThrowIf(isDisposed, this);
        AssertArg.IsNotNull(executeRequest);
        byte[]? assemblyBytes = executeRequest.AssemblyBytes;
        // Assembly bytes are required, while PdbBytes may be null and only adds debug information.
        if (assemblyBytes is null || assemblyBytes.Length == 0)
        {
            throw new ArgumentException("executeRequest.AssemblyBytes cannot be empty.");
        }
        byte[]? pdbBytes = executeRequest.PdbBytes;
        var typeFullName = AssertArg.IsNotNullOrWhiteSpace(executeRequest.TypeFullName);
        var methodName = AssertArg.IsNotNullOrWhiteSpace(executeRequest.MethodName);
        var virtualDirectoryPath = AssertArg.IsNotNullOrWhiteSpace(executeRequest.VirtualDirectoryPath);
        var directories = executeRequest.Directories;
        ArgumentNullException.ThrowIfNull(directories, "executeRequest.Directories");
        // InvalidateDefaultHost builds the same default specification, so it targets the host that
        // Execute requests here.
        var hostSpecification = referencesResolver.CreateDefaultHostSpecification();
        IReadOnlyList<PreopenedDirectorySpecification> preopenedDirectories = CreatePreopenedDirectories(directories);
        // Checked before a runtime is created, so a path outside every mount fails without
        // creating one.
        ValidateVirtualDirectoryPath(virtualDirectoryPath, preopenedDirectories);
        var creationSpecification = new RuntimeCreationSpecification(hostSpecification, preopenedDirectories);
        // The using disposes the runtime when Execute leaves, including when one of the error keys
        // below is thrown as an exception.
        using var managedRuntime = runtimeManager.CreateRuntime(creationSpecification);
        var runtime = managedRuntime.Runtime;
        // Callbacks are registered on each new runtime before any guest code runs, because the
        // guest may call them during the invocation.
        RegisterCallbacks(runtime);
        log.Value.Debug($"Executing code. Virtual directory: '{virtualDirectoryPath}'.");
        Dictionary<string, string>? resultFromDotNet;
        try
        {
            resultFromDotNet = await GetResultAsync(runtime, assemblyBytes, pdbBytes, typeFullName, methodName, virtualDirectoryPath);
        }
        finally
        {
            // Runs even when the guest invocation throws, so the /tmp mount is emptied whether or
            // not the run succeeded.
            CleanupTempDirectorySafely(executeRequest.Directories);
        }
        if (resultFromDotNet is null)
        {
            return new ExecuteResult
            {
                ReturnValueAsJson = null,
            };
        }
        // GetResultAsync's lambda builds every dictionary with a single key, so at most one of
        // these checks matches. When none matches and CallResult is also absent, ReturnValueAsJson
        // is null.
        if (resultFromDotNet.TryGetValue("InternalError", out var internalError))
        {
            throw new NonUserFacingException(internalError);
        }
        if (resultFromDotNet.TryGetValue("FormatError", out var formatError))
        {
            throw new CallbackCodeFormatException(formatError);
        }
        if (resultFromDotNet.TryGetValue("RuntimeError", out var runtimeError))
        {
            throw new CallbackCodeExecutionException(runtimeError);
        }
        // A method that returned null yields an empty string here, unlike the null returned when
        // the dictionary itself is null.
        resultFromDotNet.TryGetValue("CallResult", out var objAsJson);
        return new ExecuteResult
        {
            ReturnValueAsJson = objAsJson,
        };
    }
    /// <summary>
    /// Every mount is created writable, in the order the directory set lists them.
    /// </summary>
    private static IReadOnlyList<PreopenedDirectorySpecification> CreatePreopenedDirectories(CodeExecutionDirectories directories)
    {
        PreopenedDirectorySpecification CreateLocal(PreOpenedDirectory directory)
        {
            return new PreopenedDirectorySpecification(
                physicalPath: directory.PhysicalPath,
                virtualPath: directory.VirtualPath,
                mutable: true
                );
        }
        return directories.DirectorySet.PreOpenedDirectories.Select(CreateLocal).ToArray();
    }
    public void InvalidateDefaultHost()
    {
        ObjectDisposedException.ThrowIf(isDisposed, this);
        var hostSpecification = referencesResolver.CreateDefaultHostSpecification();
        runtimeManager.InvalidateHost(hostSpecification);
    }
    public void InvalidateHost(HostSpecification hostSpecification)
    {
        ObjectDisposedException.ThrowIf(isDisposed, this);
        ArgumentNullException.ThrowIfNull(hostSpecification);
        runtimeManager.InvalidateHost(hostSpecification);
    }
    /// <summary>
    /// The guest reaches these callbacks by name: greeting returns 'Hi ' plus its argument, the
    /// GuestLog function name goes to WriteLogFromGuest, and httpsend performs HTTP requests on the
    /// host.
    /// </summary>
    private void RegisterCallbacks(IsolatedRuntime runtime)
    {
        ArgumentNullException.ThrowIfNull(runtime);
        Func<string, string> greeting = (string name) => {
            return "Hi " + name;
        };
        runtime.RegisterCallback("greeting", greeting);
        runtime.RegisterCallback(GuestLog.FunctionName, new Action<LogMessage>(this.WriteLogFromGuest));
        Func<HttpRequestMessageState, ResultOrError<HttpResponseMessageState>> httpSend = this.HandleHttpRequestSynchronously;
        runtime.RegisterCallback("httpsend", httpSend);
    }
    /// <summary>
    /// The callback is synchronous, so it blocks on the async handler. That handler returns errors
    /// as results, and only an exception escaping it is wrapped in an InvalidOperationException.
    /// </summary>
    private ResultOrError<HttpResponseMessageState> HandleHttpRequestSynchronously(HttpRequestMessageState requestState)
    {
        try
        {
            var awaiter = this.HandleHttpRequestCoreAsync(requestState).GetAwaiter();
            return awaiter.GetResult();
        }
        catch (Exception exception)
        {
            throw new InvalidOperationException("HTTP callback failed.", exception);
        }
    }
    /// <summary>
    /// Throws an ArgumentException naming every allowed mount when the path lies under none of
    /// them; with no mounts at all it always throws.
    /// </summary>
    private static void ValidateVirtualDirectoryPath(
            string virtualDirectoryPath,
            IReadOnlyList<PreopenedDirectorySpecification> preopenedDirectories)
    {
        var directoryMatch = preopenedDirectories.Any(directory => IsVirtualPathWithinMount(virtualDirectoryPath, directory.VirtualPath));
        if (!directoryMatch)
        {
            var allowedMounts = string.Join(", ", preopenedDirectories.Select(directory => $"'{directory.VirtualPath}'"));
            throw new ArgumentException(
                $"Virtual directory path '{virtualDirectoryPath}' is not within" +
                $" a preopened directory. Allowed roots: {allowedMounts}.",
                nameof(virtualDirectoryPath));
        }
    }
    /// <summary>
    /// Uses an ordinal, case-sensitive match on a path boundary. For mount '/work', the paths
    /// '/work' and '/work/a' match, while '/workspace' and '/Work/a' do not.
    /// </summary>
    private static bool IsVirtualPathWithinMount(string candidatePath, string mountPath)
    {
        if (string.Equals(candidatePath, mountPath, StringComparison.Ordinal))
        {
            return true;
        }
        if (!candidatePath.StartsWith(mountPath, StringComparison.Ordinal))
        {
            return false;
        }
        return candidatePath.Length > mountPath.Length && candidatePath[mountPath.Length] == '/';
    }
    // https://github.com/bytecodealliance/wasmtime-dotnet/issues/300
    private async Task<Dictionary<string, string>?> GetResultAsync(
        IsolatedRuntime runtime,
        byte[] assemblyBytes,
        byte[]? pdbBytes,
        string typeFullName,
        string methodName,
        string virtualDirectoryPath)
    {
        // These key names must match the ones Execute looks up to classify the outcome.
        var keyInternalError = "InternalError";
        var keyFormatError = "FormatError";
        var keyRuntimeError = "RuntimeError";
        var keyCallResult = "CallResult";
        // InvokeAsync runs the lambda inside the isolated runtime, so the directory change,
        // assembly loading and reflection below happen in the guest.
        return await runtime.InvokeAsync(async () =>
        {
            var guestLog = new GuestLog();
            object? instance;
            MethodInfo? methodInfo;
            try
            {
                var frameworkInformation = RuntimeInformation.FrameworkDescription;
                guestLog.Debug($"Framework: {frameworkInformation}");
                guestLog.Debug($"Virtual directory path: {virtualDirectoryPath}");
                guestLog.Debug($"Current directory before: {Directory.GetCurrentDirectory()}");
                if (!string.IsNullOrWhiteSpace(virtualDirectoryPath))
                {
                    Directory.SetCurrentDirectory(virtualDirectoryPath);
                }
                guestLog.Debug($"Current directory after: {Directory.GetCurrentDirectory()}");
                // Loading the symbols when they are present lets exception stack traces include
                // file and line details.
                var loadedAssembly = pdbBytes is null ? Assembly.Load(assemblyBytes) : Assembly.Load(assemblyBytes, pdbBytes);
                // Locate the type and the method on which to invoke.
                var throwIfNotFound = false;
                var type = loadedAssembly.GetType(typeFullName, throwIfNotFound);
                if (type is null)
                {
                    return PrepareDictFormat(message: $"Unable to located type '{typeFullName}'.", keyFormatError);
                }
                // The type needs a public constructor that accepts one string, the virtual
                // directory path. Without one, Activator throws MissingMethodException, which the
                // catch below reports as InternalError rather than FormatError.
                instance = Activator.CreateInstance(type, new object?[] { virtualDirectoryPath });
                if (instance is null)
                {
                    return PrepareDictFormat($"Unable to instantiate '{typeFullName}'.", keyFormatError);
                }
                // GetMethod finds public methods only and throws AmbiguousMatchException for
                // overloads, which also ends up as InternalError.
                methodInfo = type.GetMethod(methodName);
                if (methodInfo is null)
                {
                    return PrepareDictFormat($"Unable to located '{methodName}' on type '{typeFullName}.", keyFormatError);
                }
            }
            catch (Exception exception)
            {
                return PrepareDict(keyInternalError, exception);
            }

            try
            {
                // With throwOnBindFailure false, a method that does not fit Func<Task<object>>
                // gives null rather than throwing. For example, a method returning Task<string>
                // does not bind, because Task<T> is not covariant.
                var invokeMethod = (Func<Task<object>>?)Delegate.CreateDelegate(typeof(Func<Task<object>>), instance, methodInfo, false);
                if (invokeMethod is null)
                {
                    return PrepareDictFormat($"Method '{methodName}' on type '{typeFullName}' must take no parameters and return Task<object>.", keyFormatError);
                }

                object? result;
                try
                {
                    // Only exceptions thrown by the user's method are reported as RuntimeError;
                    // failures in binding or serialization fall through to the outer catch as
                    // InternalError.
                    result = await invokeMethod();
                }
                catch (Exception exception)
                {
                    guestLog.Warn("Exception thrown during code execution.", exception);
                    return PrepareDict(keyRuntimeError, exception);
                }
                if (result is null)
                {
                    return PrepareDictAnswer(keyCallResult, string.Empty);
                }
                // Serialized by the result's runtime type: 42 becomes '42' and the string hi
                // becomes '"hi"'.
                var callResultAsJson = JsonSerializer.Serialize(result);
                return PrepareDictAnswer(keyCallResult, callResultAsJson);
            }
            catch (Exception exception)
            {
                guestLog.Warn("Exception raised.", exception);
                return PrepareDict(keyInternalError, exception);
            }
        });
    }
    /// <summary>
    /// Empties the physical directory behind the mount whose virtual path is exactly '/tmp',
    /// keeping the directory itself, and does nothing when no such mount exists. A file or
    /// subdirectory that fails to delete is skipped. A failure to check or list the directory is
    /// logged instead of thrown.
    /// </summary>
    private void CleanupTempDirectorySafely(CodeExecutionDirectories directories)
    {
        var tmpDirectory = directories.DirectorySet.PreOpenedDirectories
                .FirstOrDefault(d => string.Equals(d.VirtualPath, "/tmp", StringComparison.Ordinal));
        if (tmpDirectory is null)
        {
            return;
        }
        var physicalTmpDirectory = tmpDirectory.PhysicalPath;
        try
        {
            if (!Directory.Exists(physicalTmpDirectory))
            {
                return;
            }
            foreach (var file in Directory.GetFiles(physicalTmpDirectory))
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
            foreach (var subDirPath in Directory.GetDirectories(physicalTmpDirectory))
            {
                try
                {
                    Directory.Delete(subDirPath, recursive: true);
                }
                catch
                {
                }
            }
        }
        catch (Exception exception)
        {
            log.Value.Warn($"Failed to clean up temporary directory: {physicalTmpDirectory}", exception);
        }
    }
    /// <summary>
    /// The executor owns the injected runtime manager and disposes it here; a second call does
    /// nothing.
    /// </summary>
    public void Dispose()
    {
        if (isDisposed)
        {
            return;
        }
        isDisposed = true;
        runtimeManager.Dispose();
    }
}
