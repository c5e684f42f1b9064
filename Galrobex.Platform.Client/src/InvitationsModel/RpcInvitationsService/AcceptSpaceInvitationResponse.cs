namespace Galrobex.Platform.InvitationsModel.RpcInvitationsService;

/// <summary>
/// Represents a response to a request to accept a space invitation.
/// </summary>
[ProtoContract]
public class AcceptSpaceInvitationResponse
{
}
