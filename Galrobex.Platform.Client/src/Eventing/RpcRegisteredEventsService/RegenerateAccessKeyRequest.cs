using Galrobex.Platform.Tooling;
namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a request to generate a new access key for an event.
/// </summary>
[ProtoContract]
public class RegenerateAccessKeyRequest
{
  #region Public Properties

  /// <summary>
  /// Gets the public identifier of the event.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid RegisteredEventPublicId { get; set; }

  /// <summary>
  /// Gets the key to generate a new value for.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public AccessKeyPosition AccessKeyPosition { get; set; }

  #endregion
}
