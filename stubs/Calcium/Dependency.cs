/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Dependency is the process-wide container: instances and factories by type, constructor injection
 * for concrete classes, and [DefaultType] (or [DefaultValue(typeof(...))], as
 * Galrobex.CodeExecution writes it) on an interface naming the class that serves it.
 */
using System.Collections.Concurrent;
using System.Reflection;
using Calcium.InversionOfControl;

namespace Calcium;

public static class Dependency
{
	sealed class Entry
	{
		public object? Instance;
		public Func<object?>? Factory;
		public Type? ImplementationType;
		public bool Singleton;
	}

	static readonly ConcurrentDictionary<Type, Entry> entries = new();
	static readonly object creationLock = new();

	public static T Register<T>(T instance)
	{
		entries[typeof(T)] = new Entry { Instance = instance, Singleton = true };
		return instance;
	}

	public static void Register<T>(Func<T> factory, bool singleton = false)
	{
		ArgumentNullException.ThrowIfNull(factory);
		entries[typeof(T)] = new Entry { Factory = () => factory(), Singleton = singleton };
	}

	public static void Register<TFrom, TTo>(bool singleton = false) where TTo : TFrom
		=> Register(typeof(TFrom), typeof(TTo), singleton);

	public static Type Register(Type fromType, Type toType, bool singleton = false)
	{
		ArgumentNullException.ThrowIfNull(fromType);
		ArgumentNullException.ThrowIfNull(toType);
		if (!fromType.IsAssignableFrom(toType))
			throw new ArgumentException($"{toType} does not implement {fromType}.", nameof(toType));
		entries[fromType] = new Entry { ImplementationType = toType, Singleton = singleton };
		return toType;
	}

	public static bool IsRegistered<T>() => IsRegistered(typeof(T));

	public static bool IsRegistered(Type type) => entries.ContainsKey(type);

	public static T Resolve<T>() => (T)Resolve(typeof(T));

	public static object Resolve(Type type)
	{
		if (TryResolve(type, out var result, constructConcrete: true) && result != null)
			return result;

		throw new ResolutionException($"No registration or default type for {type}.");
	}

	/// <summary>Gets a registered instance, or one of the interface's default type; it builds no
	/// other class.</summary>
	public static bool TryResolve<T>([System.Diagnostics.CodeAnalysis.MaybeNullWhen(false)] out T result)
	{
		if (TryResolve(typeof(T), out var value, constructConcrete: false) && value is T typed)
		{
			result = typed;
			return true;
		}

		result = default;
		return false;
	}

	public static T ResolveOrRegister<T>(Func<T> factory)
	{
		if (TryResolve<T>(out var existing))
			return existing;

		var created = factory();
		Register(created);
		return created;
	}

	static bool TryResolve(Type type, out object? result, bool constructConcrete)
	{
		if (entries.TryGetValue(type, out var entry))
		{
			result = FromEntry(entry);
			return result != null;
		}

		var defaultType = GetDefaultType(type);
		if (defaultType != null)
		{
			if (defaultType.Singleton)
			{
				lock (creationLock)
				{
					if (entries.TryGetValue(type, out entry))
					{
						result = FromEntry(entry);
						return result != null;
					}

					result = Create(defaultType.Type);
					entries[type] = new Entry { Instance = result, Singleton = true };
					return true;
				}
			}

			result = Create(defaultType.Type);
			return true;
		}

		if (constructConcrete && IsConstructible(type))
		{
			result = Create(type);
			return true;
		}

		result = null;
		return false;
	}

	static DefaultTypeAttribute? GetDefaultType(Type type) =>
		type.GetCustomAttribute<DefaultTypeAttribute>(false)
		?? (type.IsInterface && type.GetCustomAttribute<System.ComponentModel.DefaultValueAttribute>(false)?.Value is Type valueType
			? new DefaultTypeAttribute(valueType) : null);

	static bool IsConstructible(Type type) =>
		type.IsClass && !type.IsAbstract && type != typeof(string) && !type.IsGenericTypeDefinition
		&& !typeof(Delegate).IsAssignableFrom(type);

	static object? FromEntry(Entry entry)
	{
		if (entry.Instance != null)
			return entry.Instance;

		if (!entry.Singleton)
			return entry.Factory != null ? entry.Factory() : Create(entry.ImplementationType!);

		lock (creationLock)
		{
			entry.Instance ??= entry.Factory != null ? entry.Factory() : Create(entry.ImplementationType!);
			return entry.Instance;
		}
	}

	/// <summary>
	/// Builds an instance through its constructor with the most parameters that can all be resolved;
	/// parameters with default values may be left to their defaults.
	/// </summary>
	[ThreadStatic]
	static HashSet<Type>? typesUnderConstruction;

	static object Create(Type type)
	{
		typesUnderConstruction ??= [];
		if (!typesUnderConstruction.Add(type))
			throw new ResolutionException($"{type} depends on itself.");

		try
		{
			return CreateCore(type);
		}
		finally
		{
			typesUnderConstruction.Remove(type);
		}
	}

	static object CreateCore(Type type)
	{
		var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(c => !c.IsPrivate)
			.OrderByDescending(c => c.IsDefined(typeof(InjectDependenciesAttribute)))
			.ThenByDescending(c => c.GetParameters().Length);

		Exception? lastError = null;
		foreach (var constructor in constructors)
		{
			var parameters = constructor.GetParameters();
			var arguments = new object?[parameters.Length];
			bool resolvable = true;

			for (int i = 0; i < parameters.Length && resolvable; i++)
			{
				var parameter = parameters[i];
				var parameterType = parameter.ParameterType;
				bool known = IsRegistered(parameterType) || GetDefaultType(parameterType) != null;

				if (!known && parameter.HasDefaultValue)
				{
					arguments[i] = parameter.DefaultValue;
					continue;
				}

				if (known || IsConstructible(parameterType))
				{
					try
					{
						if (TryResolve(parameterType, out var argument, constructConcrete: true))
						{
							arguments[i] = argument;
							continue;
						}
					}
					catch (Exception ex)
					{
						lastError = ex;
					}
				}

				resolvable = false;
			}

			if (resolvable)
				return constructor.Invoke(arguments);
		}

		throw new ResolutionException($"Unable to construct {type}.", lastError);
	}
}

public class ResolutionException : Exception
{
	public ResolutionException(string message, Exception? inner = null) : base(message, inner)
	{
	}
}
