/*
 * Stand-in for the DotNetIsolator library's IsolatedRuntime (no registry serves that library);
 * written from its callers in Galrobex.CodeExecution. The real runtime runs the guest in .NET built
 * for WebAssembly; this one runs it in this process, one run at a time:
 * - the guest's code (the assembly that holds the invoked delegate, with what it loads from the
 *   host's folders) is loaded anew into a collectible load context, unloaded when the runtime is
 *   disposed; the delegate's captured values are copied into it, as the real runtime copies them
 *   into the guest, and a captured guest path (/home, /tmp, ...) becomes the physical folder that
 *   the configuration preopens at that path;
 * - callbacks registered by name are called through DotNetIsolatorHost, values of the guest's own
 *   types being copied into the host's types (JSON);
 * - the working directory is restored after each run.
 * Assemblies that the guest loads from bytes go, by the .NET rules, into contexts of their own that
 * cannot be unloaded, and their references resolve in the host (the host's folders are searched for
 * those not found).
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Text.Json;
using Wasmtime;

namespace DotNetIsolator;

public class IsolatedRuntime : IDisposable
{
	static readonly SemaphoreSlim oneRunAtATime = new(1, 1);
	static readonly AsyncLocal<IsolatedRuntime?> running = new();

	readonly IsolatedRuntimeHost host;
	readonly Dictionary<string, Delegate> callbacks = [];
	readonly List<(string GuestPath, string PhysicalPath)> mounts;
	readonly GuestLoadContext loadContext;

	public IsolatedRuntime(IsolatedRuntimeHost host, WasiConfiguration configuration)
	{
		this.host = host;
		// Wasmtime keeps the preopened folders (host path, guest path, mutable) for the engine only.
		var preopened = typeof(WasiConfiguration).GetField("_preopenDirs", BindingFlags.Instance | BindingFlags.NonPublic)
			?.GetValue(configuration) as List<(string, string, bool)>
			?? throw new NotSupportedException("The preopened folders of this Wasmtime version cannot be read.");
		mounts = preopened.Select(d => (d.Item2, Path.GetFullPath(d.Item1)))
			.OrderByDescending(m => m.Item1.Length).ToList();
		loadContext = new GuestLoadContext(host.AssemblyDirectories);
	}

	public void RegisterCallback(string name, Delegate callback) => callbacks[name] = callback;

	public async Task<T> InvokeAsync<T>(Func<Task<T>> function)
	{
		await oneRunAtATime.WaitAsync().ConfigureAwait(false);
		string workingDirectory = Directory.GetCurrentDirectory();
		AssemblyLoadContext.Default.Resolving += ResolveFromHostFolders;
		running.Value = this;
		try
		{
			var result = await ToGuest(function)().ConfigureAwait(false);
			return (T)Transfer(result, typeof(T))!;
		}
		finally
		{
			running.Value = null;
			AssemblyLoadContext.Default.Resolving -= ResolveFromHostFolders;
			Directory.SetCurrentDirectory(workingDirectory);
			oneRunAtATime.Release();
		}
	}

	Func<Task<T>> ToGuest<T>(Func<Task<T>> function)
	{
		MethodInfo method = function.Method;
		Type hostType = method.DeclaringType!;
		Assembly guestAssembly = loadContext.LoadFromAssemblyName(hostType.Assembly.GetName());
		Type guestType = guestAssembly.GetType(hostType.FullName!, throwOnError: true)!;
		var guestMethod = (MethodInfo)guestType.Module.ResolveMethod(method.MetadataToken)!;

		object? target = null;
		if (function.Target != null)
		{
			target = RuntimeHelpers.GetUninitializedObject(guestType);
			foreach (FieldInfo field in hostType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				FieldInfo guestField = guestType.GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!;
				object? value = field.GetValue(function.Target);
				guestField.SetValue(target, value is string text ? ToPhysicalPath(text) : Transfer(value, guestField.FieldType));
			}
		}

		return (Func<Task<T>>)guestMethod.CreateDelegate(typeof(Func<Task<T>>), target);
	}

	/// <summary>A guest path under a preopened folder becomes the physical path; other text stays.</summary>
	string ToPhysicalPath(string text)
	{
		foreach (var (guestPath, physicalPath) in mounts)
		{
			if (text == guestPath)
				return physicalPath;
			if (text.StartsWith(guestPath.TrimEnd('/') + "/", StringComparison.Ordinal))
				return Path.Join(physicalPath, text[guestPath.TrimEnd('/').Length..]);
		}

		return text;
	}

	Assembly? ResolveFromHostFolders(AssemblyLoadContext context, AssemblyName name)
	{
		string? path = GuestLoadContext.Find(host.AssemblyDirectories, name);
		return path == null ? null : context.LoadFromAssemblyPath(path);
	}

	internal static object? CallHost(string callbackName, object[] args)
	{
		IsolatedRuntime runtime = running.Value
			?? throw new InvalidOperationException($"'{callbackName}' was called outside a guest run.");
		if (!runtime.callbacks.TryGetValue(callbackName, out Delegate? callback))
			throw new InvalidOperationException($"No callback is registered as '{callbackName}'.");

		ParameterInfo[] parameters = callback.Method.GetParameters();
		object?[] hostArgs = args.Select((arg, i) => Transfer(arg, parameters[i].ParameterType)).ToArray();
		try
		{
			return callback.DynamicInvoke(hostArgs);
		}
		catch (TargetInvocationException exception) when (exception.InnerException != null)
		{
			ExceptionDispatchInfo.Throw(exception.InnerException);
			throw;
		}
	}

	/// <summary>Hands a value to the other side as is when its type is known there, else as a copy.</summary>
	internal static object? Transfer(object? value, Type type)
		=> value == null || type.IsInstanceOfType(value)
			? value
			: JsonSerializer.Deserialize(JsonSerializer.SerializeToUtf8Bytes(value, value.GetType()), type);

	public void Dispose()
	{
		callbacks.Clear();
		loadContext.Unload();
	}

	sealed class GuestLoadContext(IReadOnlyList<string> directories) : AssemblyLoadContext("DotNetIsolator guest", isCollectible: true)
	{
		protected override Assembly? Load(AssemblyName name)
		{
			// This assembly stays shared, as it carries the calls between guest and host.
			if (name.Name == typeof(IsolatedRuntime).Assembly.GetName().Name)
				return null;
			string? path = Find(directories, name);
			return path == null ? null : LoadFromAssemblyPath(path);
		}

		internal static string? Find(IEnumerable<string> directories, AssemblyName name)
			=> directories.Select(directory => Path.Combine(directory, name.Name + ".dll")).FirstOrDefault(File.Exists);
	}
}
