namespace Galrobex.Platform.Tooling.RpcToolsManagementService;

/// <summary>
/// Represents a response to the <see cref="IToolsManagementService.RegenerateAccessKeyAsync"/> method.
/// </summary>
[ProtoContract]
public class RegenerateAccessKeyResponse
{
  /// <summary>
  /// Gets the toolset's public id.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid ToolsetExternalId { get; set; }

  /// <summary>
  /// Gets the new access key.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public Guid AccessKey { get; set; }
}
