/*
 * Defines the messages for adding an organization member to a space, inviting someone outside the
 * organization to a space, and searching members by text. Each request has its own response class.
 * The two invitation responses have no fields, so success shows only in the call completing. A
 * search returns UserMatch entries in SearchForMemberResponse, together with a correlation Guid of
 * the same kind the request carries.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Grpc;

namespace Galrobex.Platform.TeamModel.RpcTeamService
{
	[global::ProtoBuf.ProtoContract()]
	public partial class AddOrgMemberToSpaceRequest
	{
		/// <summary>
		/// Field numbers, not member order, identify values on the wire, so changing one breaks
		/// exchange with peers that use the current number. IsRequired makes protobuf-net write the
		/// value even when it is the default, such as Guid.Empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid InviteePublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required global::System.Guid SpacePublicId { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public required global::Galrobex.Platform.Security.PermissionsModel.InvitationSpaceRoleId InvitationSpaceRoleId { get; set; }

		/// <summary>
		/// Optional and null unless set; protobuf-net writes nothing for a null string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4)]
		public string CustomInvitationMessage { get; set; } = default!;
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class AddOrgMemberToSpaceResponse
	{
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class InviteNonOrgMemberToSpaceRequest
	{
		/// <summary>
		/// Same field numbers and types as AddOrgMemberToSpaceRequest, so equal values produce
		/// identical bodies on the wire and only the call tells them apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid InviteePublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required global::System.Guid SpacePublicId { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public required global::Galrobex.Platform.Security.PermissionsModel.InvitationSpaceRoleId InvitationSpaceRoleId { get; set; }

		[global::ProtoBuf.ProtoMember(4)]
		public string CustomInvitationMessage { get; set; } = default!;
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class InviteNonOrgMemberToSpaceResponse
	{
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SearchForMemberRequest
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid CorrelationId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required string QueryText { get; set; }

		/// <summary>
		/// Nullable and not required: a null value is not written for field 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public global::System.Guid? OrganizationPublicId { get; set; } = default!;
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SearchForMemberResponse
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid CorrelationId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required global::System.Collections.Generic.IList<UserMatch> Results { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class UserMatch
	{
		/// <summary>
		/// Equals this class's namespace-qualified name, so it must be edited if the class moves or
		/// is renamed.
		/// </summary>
		public const string FullTypeName = "Galrobex.Platform.TeamModel.RpcTeamService.UserMatch";

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid PublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required string Username { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public required bool IsInOrganization { get; set; }
	}
}
