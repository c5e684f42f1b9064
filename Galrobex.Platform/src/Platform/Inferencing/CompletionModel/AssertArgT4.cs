/*
 * Argument guards used by the option constructors. Each one throws ArgumentException on bad input
 * (ArgumentNullException for IsNotNull) and otherwise returns the value unchanged, so it can be
 * checked and assigned in one line.
 */
using System;

namespace Galrobex.Platform.Inferencing.CompletionModel;


internal class AssertArgT4
{
	internal static string IsNotNullOrWhiteSpace(string value, string parameterName)
	{
		// Whitespace-only strings fail here, as well as null and empty ones.
		if (string.IsNullOrWhiteSpace(value))
			throw new ArgumentException("The argument must not be null or empty.", parameterName);
		
		return value;
	}

	internal static Guid IsNotEmpty(Guid value, string parameterName)
	{
		if (value == Guid.Empty)
			throw new ArgumentException("The argument must not be an empty Guid.", parameterName);

		return value;
	}

	internal static T IsNotNull<T>(T value, string parameterName)
	{
		if (value is null)
			throw new ArgumentNullException(parameterName);

		return value;
	}

	internal static string IsFormatArg0(string value, string parameterName)
	{
		if (string.IsNullOrWhiteSpace(value))
			throw new ArgumentException("The argument must not be null or empty.", parameterName);

		// This runs only after the blank check, so FormatValidator never receives null from here.
		if (!FormatValidator.IsValidForSingleArg(value))
			throw new ArgumentException("Not a valid Arg0 format string. It should consist of 0 or more {0}, without errant curly braces.", parameterName);

		return value;
	}
}
