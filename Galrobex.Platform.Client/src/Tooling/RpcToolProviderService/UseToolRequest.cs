namespace Galrobex.Platform.Tooling.RpcToolProviderService;

/// <summary>
/// Represents a request to use one of its provided tools.
/// </summary>
[ProtoContract]
public class UseToolRequest
{
  #region Public Properties

  /// <summary>
  /// Gets or sets the context that the MCPS server wants providers to know about.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Dictionary<string, string> Context { get; set; } = [];

  /// <summary>
  /// Gets or sets the name of the tool that will be called.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required string ToolName { get; set; }

  /// <summary>
  /// Gets or sets the member of the tool that will be called.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required string ToolMember { get; set; }

  /// <summary>
  /// Gets or sets a JSON-based array of parameters to pass to the tool.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required string ParameterAsJson { get; set; }

  #endregion
}
