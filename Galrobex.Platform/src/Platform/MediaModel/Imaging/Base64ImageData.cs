/*
 * Holds base64 image text with its image type, and both must be set when the object is created.
 */
namespace Galrobex.Platform.MediaModel.Imaging;

public class Base64ImageData
{
    public required string Base64Text { get; set; }
    public required ImageType ImageType { get; set; }
}
