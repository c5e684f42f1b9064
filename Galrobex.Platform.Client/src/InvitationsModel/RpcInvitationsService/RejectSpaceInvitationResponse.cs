namespace Galrobex.Platform.InvitationsModel.RpcInvitationsService;

/// <summary>
/// Represents a response to a request to reject a space invitation.
/// </summary>
[ProtoContract]
public class RejectSpaceInvitationResponse
{
}
