/*
 * Models one notification as it is delivered: subject, body, archive and reading state, dates and
 * send attempts. It also carries a nested sender with account names and a scope naming an entity
 * type and public Guid. NotificationMessage acts as an entity keyed by PublicId; its IIdProvider
 * Id maps to that Guid and is kept off the wire. Sender, account and scope are separate contracts
 * nested by field number.
 */
using Galrobex.Platform.RegisteredUserModel;
using ProtoBuf;
using System;
using Galrobex.Platform.EntityModel;
using Galrobex.ComponentModel;

namespace Galrobex.Platform.NotificationModel.CollectionMessages
{
	[global::ProtoBuf.ProtoContract()]
	public partial class NotificationMessage : Galrobex.Platform.EntityModel.DeliveryModel.IEntity<global::System.Guid>, Galrobex.ComponentModel.IIdProvider<global::System.Guid>
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid PublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required string Subject { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public required string Body { get; set; }

		/// <summary>
		/// Numbering jumps from 3 to 10; numbers 4 to 9 carry nothing in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public required bool Archived { get; set; }

		/// <summary>
		/// Null until set; a null DateTime? is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11)]
		public global::System.DateTime? DispatchDate { get; set; } = default!;

		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public required global::System.DateTime CreationDate { get; set; }

		/// <summary>
		/// A byte, so the count ranges from 0 to 255.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true)]
		public required byte SendAttemptCount { get; set; }

		[global::ProtoBuf.ProtoMember(14, IsRequired = true)]
		public required global::Galrobex.Platform.NotificationModel.ReadingStatusId ReadingStatus { get; set; }

		[global::ProtoBuf.ProtoMember(15, IsRequired = true)]
		public required global::Galrobex.Platform.NotificationModel.CollectionMessages.NotificationSenderMessage Sender { get; set; }

		[global::ProtoBuf.ProtoMember(16, IsRequired = true)]
		public required global::Galrobex.Platform.NotificationModel.CollectionMessages.NotificationScopeMessage NotificationScope { get; set; }

		/// <summary>
		/// Explicit interface member: it is reachable only through IIdProvider&lt;Guid&gt; and
		/// returns PublicId. ProtoIgnore keeps the Guid from being sent a second time.
		/// </summary>
		[global::ProtoBuf.ProtoIgnore]
		global::System.Guid Galrobex.ComponentModel.IIdProvider<global::System.Guid>.Id => PublicId;
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class NotificationSenderMessage
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid PublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required string Username { get; set; }

		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public required global::Galrobex.Platform.EntityModel.UserTypeId UserTypeId { get; set; }

		/// <summary>
		/// IsRequired for protobuf-net but lacks the C# required keyword, so an object initializer
		/// may leave it at the null given by default!.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public global::Galrobex.Platform.NotificationModel.CollectionMessages.NotificationAccountMessage Account { get; set; } = default!;
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class NotificationAccountMessage
	{
		/// <summary>
		/// Uses field numbers 3 and 4 only; the numbers must match the peer's contract rather than
		/// start at 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public required string GivenName { get; set; }

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public required string Surname { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class NotificationScopeMessage
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::Galrobex.Platform.NotificationModel.NotificationScopeEntityTypeId EntityTypeId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required global::System.Guid EntityPublicId { get; set; }
	}
}
