using Galrobex.Platform.Eventing.CollectionMessages;

namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a response to the <see cref="IRegisteredEventsService.AddEventToSpaceAsync"/> method.
/// </summary>
[ProtoContract]
public class AddEventToSpaceResponse
{
  #region Public Properties

  /// <summary>
  /// Gets the <see cref="RegisteredEventMessage" />, which contains the event's details.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required RegisteredEventMessage RegisteredEvent { get; set; }

  #endregion
}
