/*
 * Builds the relative HTTP address that raises an event by access key, from fixed route pieces
 * kept as constants.
 */
namespace Galrobex.Platform.Eventing.EventReceiverModel.HttpEventReceiver;

/// <summary>
/// Provides constant values for the HTTP event receiver model.
/// </summary>
public static class HttpEventReceiverConstants
{
  #region Private Constants

  /// <summary>
  /// The resource name for the event receiver.
  /// </summary>
  private const string eventReceiverResource = "event";

  #endregion

  #region Public Constants

  /// <summary>
  /// The API endpoint for the event receiver.
  /// </summary>
  public const string EventReceiverApi = $"api/v1/{eventReceiverResource}";

  /// <summary>
  /// The action endpoint for receiving events.
  /// </summary>
  public const string ReceiveEventAction = "raise";

  /// <summary>
  /// The parameter name for the event ID.
  /// </summary>
  public const string EventIdParameter = "event-id";

  #endregion

  #region Public Methods

  /// <summary>
  /// Gets the URL for receiving an event using the Access Key.
  /// </summary>
  /// <param name="accessKey">The access key.</param>
  /// <returns>The complete URL to receive an event.</returns>
  public static string GetReceiveEventUrl(Guid accessKey)
  {
    // The N format writes the GUID as 32 hex digits with no hyphens or braces, so key
    // 0f8fad5b-d9cb-469f-a165-70867728950e gives
    // api/v1/event/raise?event-id=0f8fad5bd9cb469fa16570867728950e. The path has no host or
    // leading slash, so callers must join it to a base address.
    return $"{EventReceiverApi}/{ReceiveEventAction}?{EventIdParameter}={accessKey:N}";
  }

  #endregion
}
