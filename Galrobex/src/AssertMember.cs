/*
 * Returns a non-null value unchanged, else throws InvalidOperationException naming the argument
 * expression the compiler captured at the call site.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Galrobex;

public class AssertMember
{
    [return: NotNull]
    public static T IsNotNull<T>(T? value, [CallerArgumentExpression(nameof(value))] string? memberName = null)
    {
        if (value is not null)
            return value;

        throw new InvalidOperationException(
            $"{memberName} must not be null.");
    }
}
