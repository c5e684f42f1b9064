namespace Galrobex.Platform.Tooling.RpcToolProviderService;

/// <summary>
/// Represents a response for a call to execute a tool.
/// </summary>
[ProtoContract]
public class UseToolResponse
{
  /// <summary>
  /// Gets or sets the resulting JSON of calling the tool.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required string ResultAsJson { get; set; }

  /// <summary>
  /// Gets or sets new context that may need to be communicated to the server.
  /// </summary>
  /// <remarks>
  /// This context *REPLACES* the context to which the request was made.
  /// </remarks>
  [ProtoMember(2, IsRequired = false)]
  public Dictionary<string, string>? ReplacementContext { get; set; }
}
