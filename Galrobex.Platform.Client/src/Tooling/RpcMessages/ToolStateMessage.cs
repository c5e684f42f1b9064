using Galrobex.Platform.OperationsModel.RpcOperationsService;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using ProtoBuf;

namespace Galrobex.Platform.Tooling.RpcMessages;

/// <summary>
/// Represents the state of a tool.
/// </summary>
[ProtoContract]
public class ToolStateMessage
{
  #region Public Properties

  /// <summary>
  /// Gets the name of the tool.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required string ToolName { get; set; }

  /// <summary>
  /// Gets the enabled state of the tool.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required EnabledState EnabledState { get; set; }

  /// <summary>
  /// Gets the presence of the tool.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required ToolPresence ToolPresence { get; set; }

  #endregion
}
