/*
 * Protobuf message carrying, for one entity, a map from permission public id to decision.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using ProtoBuf;

namespace Galrobex.Platform.Security.PermissionsModel.CollectionMessages
{
	[ProtoContract]
	public class PermissionMessage : IEntity<Guid>
	{
		[ProtoMember(1, IsRequired = true)]
		public required Guid EntityPublicId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public required Dictionary<Guid, PermissionDecision> PermissionDecisions { get; set; }

		/// <summary>
		/// Exposes EntityPublicId as the entity id without serializing it a second time.
		/// </summary>
		[ProtoIgnore]
		Guid IIdProvider<Guid>.Id => EntityPublicId;
	}
}
