namespace Galrobex.Platform.InvitationsModel.RpcInvitationsService;

/// <summary>
/// Represents a request to accept a space invitation.
/// </summary>
[ProtoContract]
public class AcceptSpaceInvitationRequest
{
  #region Public Properties

  /// <summary>
  /// The public identifier of the invitation to be accepted.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public Guid InvitationPublicId { get; set; }

  #endregion
}
