using Galrobex.Platform.Tooling.CollectionMessages;
using ProtoBuf;

namespace Galrobex.Platform.Eventing.CollectionMessages;

/// <summary>
/// A message that represents the desired environment for an agentic system to operate within.
/// </summary>
[ProtoContract]
public class EventWorkflowEnvironmentMessage
{
  /// <summary>
  /// Gets or sets the tools that the agentic system is allowed to use within the environment.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required IList<ToolForActivityMessage> Tools { get; set; } = [];

  /// <summary>
  /// Gets or sets the plugins available for the agentic system to use within the environment.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required IList<PluginForActivityMessage> Plugins { get; set; } = [];

  /// <summary>
  /// Gets an empty environment message.
  /// </summary>
  [ProtoIgnore]
  internal static EventWorkflowEnvironmentMessage Empty => new()
  {
    Tools = Array.Empty<ToolForActivityMessage>(),
    Plugins = Array.Empty<PluginForActivityMessage>(),
  };
}
