/*
 * Builds one-entry validation error sets from an error id and message, either mutable or
 * immutable; the immutable form wraps the mutable one.
 */
using Calcium.UIModel.Validation;
using System.Collections.Immutable;

namespace Galrobex.Platform.PolicyModel;

public class PolicyTool
{
    public static ImmutableHashSet<IDataValidationError> CreateImmutableHashSet(Guid errorId, string message)
    {
        return CreateHashSet(errorId, message).ToImmutableHashSet();
    }

    public static HashSet<IDataValidationError> CreateHashSet(Guid errorId, string message)
    {
        var invalidErr = new DataValidationError(errorId, message);
        return
        [
            invalidErr
        ];
    }
}
