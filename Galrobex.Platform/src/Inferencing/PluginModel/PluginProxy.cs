/*
 * Dispatches a tool call by plugin name: names registered here are looked up without regard to
 * case, and any other name goes to an external tool proxy resolved for the call's space. For a
 * registered plugin, the endpoint is matched by reflection to a public instance method. The
 * request body is converted to that method's first parameter type, and a PluginContext is passed
 * when the method takes a second parameter. The returned Task is awaited, and its Result is read
 * through a compiled getter that is cached per runtime task type. Failures raised while awaiting
 * become ApiResponse errors with status codes, each logged under a new user-facing error code.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq.Expressions;
using Calcium;
using Microsoft.CodeAnalysis;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.ExceptionHandling;
using Galrobex.Platform;
using Galrobex.Platform.Collections;
using Galrobex.Platform.Inferencing.Tooling;
using Galrobex.Platform.Logging;
using Galrobex.Platform.Text;
using Galrobex.Platform.Text.Json;
using System.Reflection;
using System.Security.Authentication;

namespace Galrobex.Inferencing.PluginModel;

public class PluginProxy : IPluginContainer
{
	/// <summary>
	/// Keys ignore case, so "Search" and "search" name the same plugin.
	/// </summary>
	private readonly ReadMostlyDictionary<string, PluginRegistration> pluginDictionary = new ReadMostlyDictionary<string, PluginRegistration>(StringComparer.OrdinalIgnoreCase, null);
	/// <summary>
	/// This Lazy overload takes the value itself, so the log is resolved when the proxy is
	/// constructed, not on first use.
	/// </summary>
	private readonly Lazy<IScopedLog> logUseProperty = new Lazy<IScopedLog>(Dependency.Resolve<IScopedLog>());
	private IScopedLog Log => logUseProperty.Value!;

	/// <summary>
	/// Compiling a getter is costly, so each runtime Task&lt;T&gt; type is compiled once and shared
	/// across concurrent calls.
	/// </summary>
	private readonly ConcurrentDictionary<Type, Func<Task, object?>> taskResultGetters = new();

	public void RegisterPlugin(string pluginName, PluginRegistration pluginRegistration)
	{
		AssertArg.IsNotNullOrWhiteSpace(pluginName);
		AssertArg.IsNotNull(pluginRegistration);
		this.pluginDictionary.Add(pluginName, pluginRegistration);
	}

	/// <summary>
	/// Only registered plugins are found here; unlike HandleCallAsync, there is no fallback to
	/// external tools.
	/// </summary>
	public bool TryGetPluginForCall(ApiCall call, out PluginRegistration pluginRegistration)
	{
		string pluginName = call.PluginName!;
		return pluginDictionary.TryGetValue(pluginName, out pluginRegistration);
	}

	/// <summary>
	/// Some failures are returned as error responses, but others throw to the caller: an unknown
	/// plugin with no external proxy, an unresolved method, a method with no parameters, a failed
	/// deserialization and a null invoke result.
	/// </summary>
	public async Task<ApiResponse> HandleCallAsync(ApiCall apiCall, PluginCompositeContext pluginCompositeContext)
	{
		// Early, validate inputs
		string? pluginName = apiCall.PluginName;

		Guid callId = apiCall.PublicId;

		// This is computed before the name check because RaiseError's log line uses it.
		string endpointWithoutSlash = apiCall.TrimEndpointToIdentifier();

		if (String.IsNullOrWhiteSpace(pluginName))
		{
			return RaiseError(400, "'plugin' name is required.", new ArgumentException("Missing required value.", "plugin"));
		}

		if (!pluginDictionary.TryGetValue(pluginName, out PluginRegistration? pluginRegistration))
		{
			IToolProxy externalToolProxy = await Dependency.Resolve<IToolProxyResolverForSpace>().Resolve(pluginCompositeContext.SpaceId, pluginName, pluginCompositeContext).NoSync();
			
			if (externalToolProxy is null)
			{
				throw new KeyNotFoundException($"Unable to find plugin with name '{pluginName}'");
			}

			try
			{
				return await externalToolProxy.GetToolResultAsync(apiCall, pluginCompositeContext, Log).NoSync();
			}
			catch (RpcWrapperException ex)
			{
				// The status code carried by the wrapper exception is passed through unchanged.
				return RaiseError(ex.StatusCode, $"The external tool '{pluginName}' raised an error.", ex);
			}
			catch (Exception ex)
			{
				return RaiseError(500, $"The external tool '{pluginName}' threw an unknown exception.", ex);
			}
		}

		IPlugin plugin = pluginRegistration.Plugin;

		// ToTitleCase lowercases the rest of each word, so "assignTaskToUser" becomes
		// "Assigntasktouser". Only the IgnoreCase flag below lets that still match
		// AssignTaskToUser.
		string endpoint = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(endpointWithoutSlash);

		// So far, so good
		// Resolvce the method to be called on the plugin.
		Type type = plugin.GetType()!;
		MethodInfo? methodInfo = type.GetMethod(endpoint, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);

		if (methodInfo is null)
		{
			throw new InvalidOperationException($"MethodInfo not resolved. type:{type.FullName}, methodName:'{endpoint}'.");
		}

		Type returnType = methodInfo.ReturnType;
		if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
		{
			returnType = returnType.GetGenericArguments()[0];
		}
		ParameterInfo[] parameters = methodInfo.GetParameters();

		if (parameters.Length < 1)
		{
			throw new InvalidOperationException("Expected at least 1 parameter: a Request parameter and possibly a PluginContext parameter.");
		}

		Type requestType = parameters[0].ParameterType;

		IJsonSerializer jsonSerializer = Dependency.Resolve<IJsonSerializer>();
		// Serializing and then deserializing turns the body, whatever its in-memory shape, into an
		// instance of the method's declared request type.
		string json = jsonSerializer.Serialize(apiCall.RequestBody);

		object request;
		try
		{
			request = jsonSerializer.Deserialize(json, requestType);
		}
		catch (Exception ex)
		{
			Log.Error("Unable to deserialize JSON: " + json, ex);
			// The offending JSON is logged, and the original exception then propagates unchanged.
			throw;
		}

		IPluginCallContext callContext = await pluginRegistration.CallContextResolver.ResolveAsync(pluginCompositeContext, plugin, pluginRegistration.PluginPublicId, endpoint).NoSync();

		PluginContext pluginContext = new(pluginCompositeContext, callContext);

		object? invokeResult;
		// Any method with more than one parameter gets exactly two arguments, so plugin methods
		// must take one or two parameters.
		if (parameters.Length > 1)
		{
			invokeResult = methodInfo.Invoke(plugin, new object[] { request, pluginContext });
		}
		else
		{
			invokeResult = methodInfo.Invoke(plugin, new object[] { request });
		}

		if (invokeResult == null)
		{
			throw new InvalidOperationException($"plugin returned null Task. plugin: '{pluginName}'.");
		}

		object? taskResult;
		try
		{
			// Faults in the plugin's task surface here and go through the catches below. Because
			// the task has already completed, reading Result afterwards does not block.
			await ((Task)invokeResult).ConfigureAwait(false);

			// The declared return type is used, not the runtime one, because a method declared as
			// plain Task may still run as a generic task type at runtime; the declared type makes
			// it yield null.
			taskResult = GetTaskResult((Task)invokeResult, methodInfo.ReturnType);
		}
		catch (UnprocessableContentException ex)
		{
			string errorCode = UserFacingExceptionId.CreateNew();
			Log.Info($"Plugin '{pluginName}' threw an UnprocessableContentException. Error Code: {errorCode}", ex);
			// Unlike RaiseError, this case truncates the message at 200 characters and appends the
			// exception's Errors, all with status 400.
			string? briefMessage = TextTool.TruncateRightIfGreaterThan(ex.Message, 200);
			List<object> results = new();
			if (!string.IsNullOrWhiteSpace(briefMessage))
			{
				results.Add(briefMessage);
			}
			results.AddRange(ex.Errors);
			return new ApiResponse(400, results, callId);
		}
		catch (MissingPropertyException ex)
		{
			return RaiseError(400, ex.Message, ex);
		}
		catch (InvalidApiRequestException ex)
		{
			return RaiseError(400, $"Plugin '{pluginName}' threw an InvalidApiRequestException.", ex);
		}
		catch (NotFoundException ex)
		{
			return RaiseError(404, $"Plugin '{pluginName}' threw a NotFoundException.", ex);
		}
		catch (AuthenticationException ex)
		{
			return RaiseError(401, $"Plugin '{pluginName}' threw an AuthenticationException.", ex);
		}
		catch (Exception ex)
		{
			return RaiseError(500, $"Plugin '{pluginName}' threw an unknown exception.", ex);
		}

		return new ApiResponse(taskResult, callId);

		// The response carries only the truncated exception message (300 characters at most); the
		// message argument goes to the log only.
		ApiResponse RaiseError(int statusCode, string message, Exception ex)
		{
			string errorCode = UserFacingExceptionId.CreateNew();
			Log.Info($"Plugin: {pluginName}.{endpointWithoutSlash}, {message} Error Code: {errorCode}", ex);
			string? briefMessage = TextTool.TruncateRightIfGreaterThan(ex.Message, 300);
			IEnumerable<object> results = !string.IsNullOrWhiteSpace(briefMessage) ? new[] { briefMessage } : Array.Empty<object>();
			return new ApiResponse(statusCode, results, callId);
		}
	}

	public IReadOnlyDictionary<string, PluginRegistration> GetPluginRegistrations()
	{
		// Dynamic loading of types may occur at runtime, some new plugins might show up later
		// so this is not static.
		return pluginDictionary.Snapshot;
	}

	/// <summary>
	///     If the <paramref name="declaredReturnType" /> is not a Task or
	///     a Task with a Result, then the return value will be null.
	///     Otherwise, it returns the typed task result.
	/// </summary>
	private object? GetTaskResult(Task task, Type declaredReturnType)
	{
		// Void-returning tasks: no Result
		if (!declaredReturnType.IsGenericType)
		{
			// For example, a method declared as Task returns null here, while
			// Task<SearchWebResponse> falls through to the getter.
			return null;
		}

		// de-virtualize, fetch or build a cached delegate
		Func<Task, object?> getter =
			this.taskResultGetters.GetOrAdd(
				task.GetType(),        // runtime Task<SomeResult>
				BuildGetter);

		return getter(task);
	}

	/// <summary>
	/// Builds t =&gt; (object)((TRuntime)t).Result. The conversion to object boxes value results,
	/// so Task&lt;int&gt; yields a boxed int.
	/// </summary>
	private Func<Task, object?> BuildGetter(Type taskRuntimeType)
	{
		ParameterExpression taskParam = Expression.Parameter(typeof(Task), "t");

		UnaryExpression typedTask = Expression.Convert(taskParam, taskRuntimeType);
		PropertyInfo resultProperty =
			taskRuntimeType.GetProperty(nameof(Task<object>.Result))!
			?? throw new InvalidOperationException(
				   "taskRuntimeType.GetProperty(nameof(Task<object>.Result)) returned null.");

		// box to object so the delegate has a single, uniform signature
		UnaryExpression boxedResult = Expression.Convert(
			Expression.Property(typedTask, resultProperty),
			typeof(object));

		return Expression.Lambda<Func<Task, object?>>(boxedResult, taskParam).Compile();
	}
}
