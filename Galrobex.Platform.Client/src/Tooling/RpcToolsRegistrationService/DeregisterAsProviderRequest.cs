namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

/// <summary>
/// Represents a request to report if toolset information for deregistration as provider.
/// </summary>
[ProtoContract]
public class DeregisterAsProviderRequest
{
  #region Public Properties

  /// <summary>
  /// Gets or sets the URL of the tool provider to be deregistered.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required string ProviderUrl { get; set; }

  #endregion
}
