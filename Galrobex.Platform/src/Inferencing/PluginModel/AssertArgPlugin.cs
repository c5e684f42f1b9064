/*
 * Static argument checks for plugin code. Each method forwards to one shared
 * ArgumentGuardForPlugins and returns the guard's result, so a caller can check and assign in one
 * expression.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Galrobex.Platform;
using Galrobex.Platform.Inferencing.PluginModel.Validation;
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Inferencing.PluginModel;

public class AssertArgPlugin
{
	private static readonly IArgumentGuardForPlatform guard = new ArgumentGuardForPlugins();

	public static T IsNotNull<T>(T? arg, [CallerArgumentExpression(nameof(arg))] string argName = null!)
		where T : class
	{
		return guard.IsNotNull(arg, argName);
	}

	public static string IsNotNullOrWhitespace(string? arg, string argName)
	{
		return guard.IsNotNullOrWhitespace(arg, argName);
	}
	public static T IsGreaterThan<T>(T expected, T? arg, string argName)
		where T : System.Numerics.INumber<T>
	{
		return guard.IsGreaterThan<T>(expected, arg, argName);
	}

	public static T IsGreaterThanZero<T>(T? arg, string argName)
	where T : System.Numerics.INumber<T>
	{
		return guard.IsGreaterThanZero<T>(arg, argName);
	}

	public static Guid IsNotEmpty(Guid arg, string argName)
	{
		return guard.IsNotEmpty(arg, argName);
	}

	public static Guid ParseNonEmptyGuid(string arg, string argName)
	{
		return guard.ParseNonEmptyGuid(arg, argName);
	}

	public static Guid IsNotNullOrEmpty(Guid? arg, string argName)
	{
		return guard.IsNotNullOrEmpty(arg, argName);
	}

	/// <summary>
	/// Only this overload fills argName from the caller's argument expression; the others need it
	/// passed explicitly.
	/// </summary>
	public static ICollection<TItem> IsNotNullOrEmpty<TItem>(ICollection<TItem> arg, [CallerArgumentExpression(nameof(arg))] string? argName = null)
	{
		return guard.IsNotNullOrEmpty(arg, argName);
	}

	public static T IsValid<T>(T value, IPolicy<T> policy, string argName)
	{
		return guard.IsValid(value, policy, argName);
	}

	/// <summary>
	/// Tells the nullable analysis that the result is non-null after the call.
	/// </summary>
	[return:NotNull]
	public static T IsValidAndNotNull<T>(T value, IPolicy<T> policy, string argName)
	{
		return guard.IsValidAndNotNull(value, policy, argName);
	}
}
