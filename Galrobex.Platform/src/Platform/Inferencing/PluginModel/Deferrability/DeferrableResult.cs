/*
 * Wraps a plugin outcome as either a finished value or a PendingResult for work delivered later,
 * and callers branch on IsPending. The static helpers and implicit conversions let a method
 * declared to return DeferrableResult<T> simply return a T or a PendingResult.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Inferencing.PluginModel.Deferrability;

public static class DeferrableResult
{
	public static DeferrableResult<T> FromDeferral<T>(PendingResult pendingResult)
	{
		return new DeferrableResult<T>(pendingResult);
	}

	public static DeferrableResult<T> FromResult<T>(T result)
	{
		return new DeferrableResult<T>(result);
	}
}

public sealed class DeferrableResult<T> : IDeferrableResult
{
	/// <summary>
	/// Set once by whichever constructor runs; this flag, not a null check, decides which branch
	/// IsPending takes.
	/// </summary>
	readonly bool deferred;

	/// <summary>
	/// Boxes TypedResult; on a deferred instance it yields the default of T.
	/// </summary>
	public object Result => TypedResult;

	public T TypedResult { get; }

	public PendingResult PendingResult { get; }

	public DeferrableResult(PendingResult pendingResult)
	{
		PendingResult = pendingResult ?? throw new ArgumentNullException(nameof(pendingResult));
		deferred = true;
	}

	public DeferrableResult(T result)
	{
		if (result == null)
		{
			throw new ArgumentNullException(nameof(result));
		}

		TypedResult = result;
		deferred = false;
	}

	public static implicit operator DeferrableResult<T>(PendingResult pendingResult)
	{
		return new DeferrableResult<T>(pendingResult);
	}

	public static implicit operator DeferrableResult<T>(T result)
	{
		return new DeferrableResult<T>(result);
	}

	public bool IsPending([NotNullWhen(true)] out PendingResult? pendingResult, [NotNullWhen(false)] out object? result)
	{
		if (deferred)
		{
			pendingResult = PendingResult;
			result = null;
			return true;
		}
		else
		{
			pendingResult = null;
			result = TypedResult;
			return false;
		}
	}
}
