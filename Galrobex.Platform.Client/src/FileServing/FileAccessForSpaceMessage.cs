/*
 * Pairs a directory's public Guid with its web read and web write scopes. The Guid doubles as the
 * entity key: Id returns DirectoryPublicId for both IEntity and IIdProvider, so changing the
 * directory changes the key.
 */
using Galrobex.Platform.EntityModel;
using ProtoBuf;
using System;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.ComponentModel;

namespace Galrobex.Platform.FileServing
{
	[global::ProtoBuf.ProtoContract()]
	public partial class FileAccessForSpaceMessage : Galrobex.Platform.EntityModel.DeliveryModel.IEntity<global::System.Guid>, Galrobex.ComponentModel.IIdProvider<global::System.Guid>
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid DirectoryPublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required global::Galrobex.Platform.FileServing.ReadScopeForWebId ContentReadScopeId { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public required global::Galrobex.Platform.FileServing.WriteScopeForWebId ContentWriteScopeId { get; set; }

		/// <summary>
		/// Public, unlike NotificationMessage's explicit Id; ProtoIgnore keeps it from duplicating
		/// field 1 on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoIgnore]
		public global::System.Guid Id => DirectoryPublicId;
	}
}
