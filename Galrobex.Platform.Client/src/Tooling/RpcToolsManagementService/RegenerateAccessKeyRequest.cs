namespace Galrobex.Platform.Tooling.RpcToolsManagementService;

/// <summary>
/// Represents a request to generate a new access key for a toolset.
/// </summary>
[ProtoContract]
public class RegenerateAccessKeyRequest
{
  #region Public Properties

  /// <summary>
  /// Gets the public identifier of the toolset.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid ToolsetExternalId { get; set; }

  /// <summary>
  /// Gets the key to generate a new value for.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public AccessKeyPosition AccessKeyPosition { get; set; }

  #endregion
}
