/*
 * Carries bulk notification operations keyed by sets of public Guids. Deleting returns its own set
 * of deleted ids, kept separate from the requested set. Setting the reading status applies one
 * status to every id given and returns an empty response.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.NotificationModel;

namespace Galrobex.Platform.NotificationModel.RpcNotificationManagementService
{
	[global::ProtoBuf.ProtoContract()]
	public partial class DeleteNotificationsRequest
	{
		/// <summary>
		/// HashSet ignores duplicate adds, so a Guid that is repeated, whether in code or while
		/// protobuf-net fills the set, is kept once.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Collections.Generic.HashSet<global::System.Guid> NotificationPublicIds { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class DeleteNotificationsResponse
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Collections.Generic.HashSet<global::System.Guid> DeletedNotificationPublicIds { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SetReadingStatusRequest
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Collections.Generic.HashSet<global::System.Guid> NotificationPublicIds { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required global::Galrobex.Platform.NotificationModel.ReadingStatusId ReadingStatus { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SetReadingStatusResponse
	{
	}
}
