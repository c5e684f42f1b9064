/*
 * Protobuf contract for a workspace: its Guid, name, owning organization's Guid and creation date
 * are required fields, while the description is optional and may be null.
 */
using ProtoBuf;

namespace Galrobex.Platform.SpaceModel;

[ProtoContract]
public class SpaceMessage
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid SpacePublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string SpaceName { get; set; }

    [ProtoMember(3, IsRequired = false)]
    public string? Description { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public required Guid OrganizationPublicId { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public required DateTime CreationDate { get; set; }
}
