using Galrobex.Platform.RpcServices;
using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

/// <summary>
/// RPC client-to-server request message to update an agent.
/// </summary>
[ProtoContract]
public class UpdateOrganizationAgentRequest {
  /// <summary>
  /// The agent's public id.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid AgentPublicId { get; set; }

  /// <summary>
  /// Update patch of the organization agent's model public id, or empty to leave unchanged.
  /// </summary>
  [ProtoMember(2, IsRequired = false)]
  public Patch<Guid> ModelPublicId { get; set; }
  
  /// <summary>
  /// The organization public id.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public Guid OrganizationPublicId { get; set; }
}
