/*
 * Holds a shared message for constructors meant only for designers.
 */
namespace Galrobex.Platform.UI;

internal class DesignTimeSupport
{
	internal const string OnlyForDesignTime = "This constructor is for design-time use only. Please use the constructor with parameters.";
}
