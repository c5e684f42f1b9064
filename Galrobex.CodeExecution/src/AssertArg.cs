/*
 * Argument guards that throw when a value is null or, for strings, empty or white space. Otherwise
 * they return the value, so a call can sit inline in an assignment. The compiler fills in the
 * caller's member name, file path and line number through the caller-info attributes, and these go
 * into the exception message.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Galrobex.CodeExecution;

internal static class AssertArg
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[DebuggerStepThrough]
	public static string IsNotNullOrWhiteSpace(
		string value,
		[CallerArgumentExpression(nameof(value))] string parameterName = null!,
		[CallerMemberName] string memberName = null!,
		[CallerFilePath] string filePath = null!,
		[CallerLineNumber] int lineNumber = 0)
	{
		// Null is checked first so that it raises ArgumentNullException. Empty or white-space
		// strings fall through to the ArgumentException below.
		if (value == null)
		{
			throw new ArgumentNullException(parameterName, $"Argument must not be null or white space. Method '{memberName}', File '{filePath}', Line '{lineNumber}'");
		}

		if (string.IsNullOrWhiteSpace(value))
		{
			throw new ArgumentException($"Argument must not be null or white space. Method '{memberName}', File '{filePath}', Line '{lineNumber}'", parameterName);
		}

		return value;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	[DebuggerStepThrough]
	public static T IsNotNull<T>(
		T value,
		[CallerArgumentExpression(nameof(value))] string parameterName = null!,
		[CallerMemberName] string memberName = null!,
		[CallerFilePath] string filePath = null!,
		[CallerLineNumber] int lineNumber = 0)
		where T : class
	{
		if (value == null)
		{
			throw new ArgumentNullException(parameterName, $"Argument must not be null. Method '{memberName}', File '{filePath}', Line '{lineNumber}'");
		}

		return value;
	}
}
