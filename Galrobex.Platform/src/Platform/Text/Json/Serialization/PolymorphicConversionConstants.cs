/*
 * Holds the JSON property name that carries an object's type discriminator.
 */
namespace Galrobex.Platform.Text.Json.Serialization;

public class PolymorphicConversionConstants
{
    public const string DiscriminatorPropertyName = "objectType";
}
