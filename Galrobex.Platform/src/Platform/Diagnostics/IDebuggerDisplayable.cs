/*
 * Types return their debugger text from GetDebuggerDisplay, which the shared AttributeText format
 * calls; the nq specifier drops the quotes.
 */
namespace Galrobex.Platform.Diagnostics;

public interface IDebuggerDisplayable
{
    public const string AttributeText = "{GetDebuggerDisplay(),nq}";

    string GetDebuggerDisplay();
}
