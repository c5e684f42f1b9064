/*
 * Kinds of isolated storage entries; Unknown is zero, so an unset value reads as Unknown.
 */
namespace Galrobex.Platform.IsolatedStorageModel;

public enum DirectoryItemKind
{
    Unknown,
    Directory,
    File
}
