using Calcium.UIModel.Validation;

namespace Galrobex.Shell.DialogModel;

/// <summary>
/// A wrapper for GridEditDialogModel's generic validation handler class.
/// </summary>
public record PropertyValidationResult(bool Valid, IEnumerable<IDataValidationError> Errors);
