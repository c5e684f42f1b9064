namespace Galrobex.Platform.InvitationsModel.RpcInvitationsService;

/// <summary>
/// Represents a request to reject a space invitation.
/// </summary>
[ProtoContract]
public class RejectSpaceInvitationRequest
{
  #region Public Properties

  /// <summary>
  /// The public identifier of the invitation to be rejected.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public Guid InvitationPublicId { get; set; }

  #endregion
}
