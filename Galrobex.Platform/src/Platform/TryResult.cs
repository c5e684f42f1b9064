/*
 * Renames the two sides of Either as success (left) and failure (right). Callers test IsSuccess
 * and read SuccessResult or FailureResult, which throw like LeftResult and RightResult when the
 * wrong side is asked for. Null is rejected on both sides by the base constructors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform;

public class TryResult<TSuccess, TFailure> : Either<TSuccess, TFailure>, ITryResult<TSuccess, TFailure>
{
    protected TryResult(TSuccess successResult) : base(successResult)
    {
    }

    protected TryResult(TFailure failureResult) : base(failureResult)
    {
    }

    public bool IsSuccess(
        [NotNullWhen(returnValue: true)] out TSuccess successResult,
        [NotNullWhen(returnValue: false)] out TFailure failureResult)
    {
        return IsLeft(out successResult, out failureResult);
    }

    public TSuccess SuccessResult => LeftResult;
    
    public TFailure FailureResult => RightResult;
    
    public static TryResult<TSuccess, TFailure> FromSuccess(TSuccess leftResult) => new(leftResult);
    
    public static TryResult<TSuccess, TFailure> FromFailure(TFailure rightResult) => new(rightResult);
    
    public static implicit operator TryResult<TSuccess, TFailure>(TSuccess left) =>
        TryResult<TSuccess, TFailure>.FromSuccess(left);

    public static implicit operator TryResult<TSuccess, TFailure>(TFailure right) =>
        TryResult<TSuccess, TFailure>.FromFailure(right);

    /// <summary>
    /// Builds a failure whose value is itself an Either, so a failure can carry one of two error
    /// kinds; FromRight does the same for the right kind.
    /// </summary>
    public static TryResult<TSuccess, Either<TLeft, TRight>> FromLeft<TLeft, TRight>(TLeft left)
    {
        return new TryResult<TSuccess, Either<TLeft, TRight>>(Either<TLeft, TRight>.FromLeft(left));
    }

    public static TryResult<TSuccess, Either<TLeft, TRight>> FromRight<TLeft, TRight>(TRight right)
    {
        return new TryResult<TSuccess, Either<TLeft, TRight>>(Either<TLeft, TRight>.FromRight(right));
    }
}
