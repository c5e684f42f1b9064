/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Argument guards that throw on a bad argument and otherwise return it, so they can sit inline.
 */
using System.Collections;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Calcium;

public static class AssertArg
{
	public static T IsNotNull<T>(T value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
	{
		if (value is null)
			throw new ArgumentNullException(parameterName);

		return value;
	}

	public static T IsNotNull<T>(T value, string parameterName, string memberName)
	{
		if (value is null)
			throw new ArgumentNullException(parameterName, $"Argument must not be null in {memberName}.");

		return value;
	}

	public static string IsNotNullOrWhiteSpace(string? value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
	{
		if (value is null)
			throw new ArgumentNullException(parameterName);

		if (string.IsNullOrWhiteSpace(value))
			throw new ArgumentException("Argument must not be empty or white space.", parameterName);

		return value;
	}

	public static string IsNotNullOrEmpty(string? value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
	{
		if (value is null)
			throw new ArgumentNullException(parameterName);

		if (value.Length == 0)
			throw new ArgumentException("Argument must not be empty.", parameterName);

		return value;
	}

	public static T IsNotNullOrEmpty<T>(T? value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
		where T : class, IEnumerable
	{
		if (value is null)
			throw new ArgumentNullException(parameterName);

		var enumerator = value.GetEnumerator();
		try
		{
			if (!enumerator.MoveNext())
				throw new ArgumentException("Argument must not be empty.", parameterName);
		}
		finally
		{
			(enumerator as IDisposable)?.Dispose();
		}

		return value;
	}

	public static Guid IsNotEmpty(Guid value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
	{
		if (value == Guid.Empty)
			throw new ArgumentException("Argument must not be an empty Guid.", parameterName);

		return value;
	}

	public static T IsNotDefault<T>(T value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
	{
		if (value is null || EqualityComparer<T>.Default.Equals(value, default!))
			throw new ArgumentException("Argument must not be its type's default value.", parameterName);

		return value;
	}

	/// <summary>
	/// Throws unless <paramref name="value"/> is greater than <paramref name="expected"/>; the bound
	/// comes first.
	/// </summary>
	public static T IsGreaterThan<T>(T expected, T value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
		where T : IComparable<T>
	{
		if (value.CompareTo(expected) <= 0)
			throw new ArgumentOutOfRangeException(parameterName, value, $"Argument must be greater than {expected}.");

		return value;
	}

	public static long IsGreaterThan(long expected, long value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
		=> IsGreaterThan<long>(expected, value, parameterName);

	public static T IsGreaterThanZero<T>(T value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
		where T : INumber<T>
		=> IsGreaterThan(T.Zero, value, parameterName);
}

public static class AssertArgExtensions
{
	public static ArgumentAssertion<T> AssertArg<T>(this T value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
		=> new(value, parameterName);

	public static T AssertArgNotNull<T>(this T value, string? parameterName = null)
		=> Calcium.AssertArg.IsNotNull(value, parameterName);

	/// <summary>Returns the value, or throws ArgumentNullException when it is null.</summary>
	public static T IsNotNull<T>(this T value, [CallerArgumentExpression(nameof(value))] string? parameterName = null) where T : class
		=> Calcium.AssertArg.IsNotNull(value, parameterName);

	/// <summary>Returns the id, or throws ArgumentException when it is Guid.Empty.</summary>
	public static Guid IsNotEmpty(this Guid value, [CallerArgumentExpression(nameof(value))] string? parameterName = null)
		=> value == Guid.Empty ? throw new ArgumentException("The id must not be empty.", parameterName) : value;
}

/// <summary>
/// The value and name carried by <c>value.AssertArg()</c>, for a fluent check.
/// </summary>
public readonly struct ArgumentAssertion<T>
{
	readonly T value;
	readonly string? parameterName;

	public ArgumentAssertion(T value, string? parameterName)
	{
		this.value = value;
		this.parameterName = parameterName;
	}

	public T IsNotNull() => Calcium.AssertArg.IsNotNull(value, parameterName);

	public string IsNotNullOrWhiteSpace() => Calcium.AssertArg.IsNotNullOrWhiteSpace(value as string, parameterName);
}
