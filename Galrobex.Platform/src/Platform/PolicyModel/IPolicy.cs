/*
 * A validation rule: IsValid checks a typed value and hands back the errors when it fails, and
 * IsValidObject does the same for a value held as object.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium.UIModel.Validation;

namespace Galrobex.Platform.PolicyModel;

public interface IPolicy
{
    bool IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors);
}

public interface IPolicy<in T> : IPolicy
{
    bool IsValid(T item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors);
}
