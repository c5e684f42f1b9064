/*
 * A provider option item that nests child option items, so options can form trees.
 */
namespace Galrobex.Platform.UI;

public interface ICompositeProviderOptionVM : IProviderOptionItem
{
    IEnumerable<IProviderOptionItem> Options { get; }
}
