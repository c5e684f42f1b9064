namespace Galrobex.Platform.Eventing.RpcEventWorkflowsService;

/// <summary>
/// Represents a request to delete event triggered workflows from the database.
/// </summary>
[ProtoContract]
public class DeleteEventWorkflowsRequest
{
  #region Public Properties

  /// <summary>
  /// Gets the list of event triggered workflow ids to delete.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required IList<Guid> EventWorkflowPublicIds { get; set; }

  #endregion
}
