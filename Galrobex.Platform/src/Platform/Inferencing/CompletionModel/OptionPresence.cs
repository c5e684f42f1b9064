/*
 * Marks whether an option is optional, read-only or required; Optional is the zero default.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

public enum OptionPresence
{
    Optional,
    ReadOnly,
    Required
}
