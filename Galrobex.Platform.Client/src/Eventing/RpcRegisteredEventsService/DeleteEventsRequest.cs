namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a request to delete events from the database.
/// </summary>
[ProtoContract]
public class DeleteEventsRequest
{
  #region Public Properties

  /// <summary>
  /// Gets the list of event ids to delete.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required HashSet<Guid> RegisteredEventIds { get; set; }

  #endregion
}
