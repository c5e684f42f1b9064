/*
 * Categories used to choose a file's icon, with Default as value 0.
 */
namespace Galrobex.Platform.UI;

public enum FileIconCategory
{
    Default,
    Folder,
    Office,
    Image,
    Video,
    Audio,
    Code,
    DB,
    Security,
    Archive,
    Data
}
