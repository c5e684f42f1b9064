/*
 * Wraps a SpaceMessage as a protobuf entity keyed by the workspace's PublicId, so user workspace
 * lists can be held in Guid-keyed collections and given a generated view model.
 */
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;

[GenerateViewModel(Name = "UserSpaceVM", ViewModelNamespace = "Galrobex.Platform.UI")]
[ProtoContract]
public class UserSpaceMessage : IEntity<Guid>
{
    [ProtoMember(1)] public required SpaceMessage Space { get; set; }

    [ProtoIgnore]
    public Guid Id => Space.SpacePublicId;
}
