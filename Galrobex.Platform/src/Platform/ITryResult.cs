/*
 * Success-or-failure result; IsSuccess returns true with a non-null success value, or false with a
 * non-null failure value, per NotNullWhen.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform
{
    public interface ITryResult<TSuccess,TFailure>
    {
        // Methods
        bool IsSuccess([NotNullWhen(true)] out TSuccess successResult, [NotNullWhen(false)] out TFailure failureResult);

        TSuccess SuccessResult { get; }

        TFailure FailureResult { get; }
    }
}
