/*
 * Extends the argument guard with policy checks that return the checked value, so a call can wrap
 * an argument inline. It also adds methods that build platform exceptions for the caller to throw
 * at the call site.
 */
using Galrobex.Platform.PolicyModel;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Galrobex.Platform;

public interface IArgumentGuardForPlatform : IArgumentGuard
{
    // Methods
    T IsValid<T>(T value, IPolicy<T> policy, string argName);
    T IsValid<T>(T value, IPolicy<T> policy, Func<string> getArgName);
    [return: NotNull]
    T IsValidAndNotNull<T>(T value, IPolicy<T> policy, string argName);

    Exception GetNotFoundException(string message);
    Exception GetAlreadyExistsException(string message);
    Exception GetFailedPreconditionException(string message);
    Exception GetInternalErrorException(string message);
    Exception GetArgumentException(string parameterName, string message);
    Exception GetPermissionDeniedException(string message);
}
