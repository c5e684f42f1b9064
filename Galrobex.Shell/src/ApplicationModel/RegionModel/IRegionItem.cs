/*
 * An item that a UIRegion holds: identified by Id, asked to come forward, and told before it
 * leaves its region.
 */
namespace Galrobex.Shell.ApplicationModel.RegionModel;

public interface IRegionItem
{
    Guid Id { get; }

    void RequestActivation();

    void OnRemovingFromRegion();
}
