/*
 * Message types announcing selection changes: one signals that a space change is starting, and the
 * others carry the newly selected space or organisation id, which may be null.
 */
namespace Galrobex.Platform.UI
{
    class SpaceSelectionChangingMessage
    {
    }

    class SpaceSelectionChangedMessage
    {
        public Guid? SpacePublicId { get; }

        public SpaceSelectionChangedMessage(Guid? spacePublicId)
        {
            SpacePublicId = spacePublicId;
        }
    }

    class OrgSelectionChangedMessage
    {
        public Guid? OrgPublicId { get; }

        public OrgSelectionChangedMessage(Guid? orgPublicId)
        {
            OrgPublicId = orgPublicId;
        }
    }
}
