/*
 * Checks arguments against an IPolicy. When a value passes, it is returned unchanged; when it
 * fails, an ArgumentException listing the policy's errors is thrown. The Get methods build the
 * exceptions for not-found, already-exists, failed-precondition, internal, argument and permission
 * errors without throwing them, so callers choose when to throw.
 */
using Galrobex.Platform.PolicyModel;
using Galrobex.Validation;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace Galrobex.Platform.Validation;

public class ArgumentGuardForPlatformUnspecialized : ArgumentGuardUnspecialized, IArgumentGuardForPlatform
{
    public T IsValid<T>(T value, IPolicy<T> policy, string argName)
    {
        T? validatedValue = IsValid(value, policy, () => argName);
        return validatedValue;
    }

    /// <summary>
    /// The name delegate is called only on failure, so building the name costs nothing when the
    /// value passes.
    /// </summary>
    public T IsValid<T>(T value, IPolicy<T> policy, Func<string> getArgName)
    {
        if (policy.IsValid(value, out var invalidityValidationErrors))
        {
            return value;
        }

        // Errors are joined with commas, e.g. errors 'too long' and 'bad chars' give the message
        // 'too long, bad chars'; a null error list gives an empty message.
        string? constructedReason = invalidityValidationErrors == null
            ? string.Empty
            : string.Join(", ", invalidityValidationErrors);

        throw new ArgumentException(constructedReason, getArgName());
    }

    [return: NotNull]
    public T IsValidAndNotNull<T>(T value, IPolicy<T> policy, string argName)
    {
        T validatedValue = IsValid(value, policy, argName);
        // A policy may accept null, so null is checked only after the policy passes.
        if (validatedValue == null)
        {
            throw new ArgumentException($"{argName} must not be null.", argName);
        }

        return validatedValue;
    }

    public Exception GetNotFoundException(string message)
    {
        return new InvalidOperationException($"Not found. {message}");
    }

    public Exception GetAlreadyExistsException(string message)
    {
        return new InvalidOperationException($"Already exists: {message}");
    }

    public Exception GetFailedPreconditionException(string message)
    {
        return new InvalidOperationException($"Failed precondition: {message}");
    }

    public Exception GetInternalErrorException(string message)
    {
        return new InvalidOperationException(message);
    }

    public Exception GetArgumentException(string parameterName, string message)
    {
        return new ArgumentException(message, parameterName);
    }

    public Exception GetPermissionDeniedException(string message)
    {
        return new SecurityException(message);
    }
}
