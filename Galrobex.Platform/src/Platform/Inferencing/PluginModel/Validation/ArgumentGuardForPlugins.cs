/*
 * Validates plugin arguments and returns each one unchanged when it passes, so a check can be used
 * inline in an assignment. Failures raise InvalidApiRequestException, or MissingPropertyException
 * for missing references and blank strings, with messages that name the argument. The compound
 * checks reuse the simple ones: HasValueAndIsDefined unwraps the value and then checks it,
 * ParseNonEmptyGuid checks for null, parses, and then rejects the empty Guid, and the collection
 * overloads begin with IsNotNull. The factory methods at the end build exceptions without throwing
 * them.
 */
using System;
using System.Collections.Generic;
using Galrobex.Inferencing.PluginModel;
using Calcium;
using Galrobex.Collections;
using Galrobex.Platform.PolicyModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Galrobex.Platform.Inferencing.PluginModel.Validation;

/// <summary>
/// Provides methods for validation and guarding method arguments in the context of the platform.
/// </summary>
internal sealed class ArgumentGuardForPlugins : IArgumentGuardForPlatform
{
    /// <inheritdoc />
	public TEnum IsDefined<TEnum>(TEnum arg, string argName)
		where TEnum : struct, Enum
	{
		// Enum.IsDefined accepts only exact named values, so for a flags enum a combination of
		// flags with no name of its own fails.
		if (!Enum.IsDefined(arg))
		{
			throw new InvalidApiRequestException($"'{argName}', with value '{arg}' is not a valid {typeof(TEnum).Name} value.");
		}

		return arg;
	}

	/// <inheritdoc />
	public TEnum HasValueAndIsDefined<TEnum>(TEnum? arg, string argName) where TEnum : struct, Enum
	{
		// HasValue throws first on null, so IsDefined always receives a real value.
		var value = HasValue(arg, argName);

		return IsDefined(value, argName);
	}

	/// <inheritdoc />
	public T HasValue<T>(T? arg, string argName) where T : struct
	{
		if (!arg.HasValue)
		{
			throw new InvalidApiRequestException($"'{argName}' must have a value.");
		}

		return arg.Value;
	}

	/// <inheritdoc />
	public T IsNotNull<T>(T? arg, string? argName = null) where T : class
	{
		// Null raises MissingPropertyException carrying the argument name, or "unknown" when no
		// name is given.
		if (arg == null)
		{
			throw new MissingPropertyException($"{argName ?? "unknown"}");
		}

		return arg;
	}

	/// <inheritdoc />
	public string IsNotNullOrWhitespace(string? arg, string argName)
	{
		if (string.IsNullOrWhiteSpace(arg))
		{
			throw new MissingPropertyException(argName);
		}

		return arg;
	}

	/// <inheritdoc />
	public Guid IsNotEmpty(Guid arg, string argName)
	{
		// A GUID string that parses to Guid.Empty ends up here and is rejected, which the message
		// points out.
		if (arg == Guid.Empty)
		{
			throw new InvalidApiRequestException($"'{argName}' must not be an empty Guid. Was there a problem with the GUID format?");
		}

		return arg;
	}

	/// <inheritdoc />
	public Guid IsNotNullOrEmpty(Guid? arg, string argName)
	{
		if (arg == null || arg.Equals(Guid.Empty))
		{
			throw new InvalidApiRequestException($"'{argName}' must not be a null or empty Guid.");
		}
		
		return arg.Value;
	}

	/// <inheritdoc />
	public ICollection<TItem>? IsNotNullOrEmpty<TItem>(ICollection<TItem>? arg, string? argName = null)
	{
		// Delegates to the two-parameter overload with ICollection<TItem> as the collection type.
		return IsNotNullOrEmpty<ICollection<TItem>, TItem>(arg, argName);
	}

	/// <inheritdoc />
	public TCollection? IsNotNullOrEmpty<TCollection, TItem>(TCollection? arg, string? argName = null)
		where TCollection : class, ICollection<TItem>
	{
		// IsNotNull throws on null, so arg is known to be non-null when Count is read.
		IsNotNull(arg, argName);
		
		if (arg.Count == 0)
		{
			throw new InvalidApiRequestException($"'{argName}' must not be empty.");
		}

		return arg;
	}

	/// <inheritdoc />
	public TCollection? IsNotNullOrEmpty<TCollection>(TCollection? arg, string? argName = null)
		where TCollection : class, System.Collections.IEnumerable
	{
		IsNotNull(arg, argName);

		if (arg.IsNullOrEmpty())
		{
			throw new InvalidApiRequestException($"'{argName}' must not be empty.");
		}

		return arg ?? throw new InvalidOperationException("arg was found to be null after checking for null or empty.");
	}

	/// <inheritdoc />
	public Guid ParseNonEmptyGuid(string arg, string argName)
	{
		IsNotNull(arg, argName);
		// A value that fails to parse raises InvalidApiRequestException; a value that parses to
		// Guid.Empty is still rejected by IsNotEmpty.
		if (!Guid.TryParse(arg, out var result))
		{
			throw new InvalidApiRequestException($"'{argName}' is not a valid Guid.");
		}

		return IsNotEmpty(result, argName);
	}

	/// <inheritdoc />
	public T IsGreaterThan<T>(T expected, T arg, string? argName = null) where T : System.Numerics.INumber<T>
	{
		if (arg <= expected)
		{
			throw new InvalidApiRequestException($"'{argName}' must be greater than {expected}.");
		}

		return arg;
	}

	/// <inheritdoc />
	public T IsGreaterThanZero<T>(T arg, string? argName = null) where T : System.Numerics.INumber<T>
	{
		return IsGreaterThan(T.Zero, arg, argName);
	}

	/// <inheritdoc />
	public T IsValid<T>(T value, IPolicy<T> policy, string argName)
	{
		// Wraps the name in a lambda so both overloads share one validation path.
		return IsValid(value, policy, () => argName);
	}

	/// <inheritdoc />
	public T IsValid<T>(T value, IPolicy<T> policy, Func<string> getArgName)
	{
		// The argument name is computed only when validation fails. The policy's messages are
		// joined after it, so "email" with "too long" and "bad format" gives "email too long, bad
		// format"; a null result leaves the name followed by a space.
		if (!policy.IsValid(value, out var result))
		{
			var message = result == null ? string.Empty : string.Join(", ", result);
			var argName = getArgName();

			throw new InvalidApiRequestException($"{argName} {message}");
		}

		return value;
	}

	/// <inheritdoc />
	[return: NotNull]
	public T IsValidAndNotNull<T>(T value, IPolicy<T> policy, string argName)
	{
		var arg = IsValid(value, policy, argName);

		// Runs after the policy check, so a null value that the policy accepts still fails here.
		if (arg == null)
		{
			throw new InvalidApiRequestException($"{argName} must not be null.");
		}

		return arg;
	}

	/// <inheritdoc />
	public Exception GetNotFoundException(string message)
	{
		// Not-found uses the same exception type as invalid input; only the message tells them
		// apart.
		return new InvalidApiRequestException(message);
	}

	/// <inheritdoc />
	public Exception GetAlreadyExistsException(string message)
	{
		return new InvalidApiRequestException($"Already exists. {message}");
	}

	/// <inheritdoc />
	public Exception GetInternalErrorException(string message)
	{
		// Internal errors use a plain Exception, not InvalidApiRequestException.
		return new Exception(message);
	}

	/// <inheritdoc />
	public Exception GetArgumentException(string parameterName, string message)
	{
		return new InvalidApiRequestException($"{parameterName} invalid. {message}");
	}

	/// <inheritdoc />
	public Exception GetFailedPreconditionException(string message)
	{
		return new InvalidApiRequestException($"Failed Precondition {message}");
	}

	/// <inheritdoc />
	public Exception GetPermissionDeniedException(string message)
	{
		return new InvalidApiRequestException($"Permission Denied {message}");
	}
}
