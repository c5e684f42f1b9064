/*
 * Protobuf request carrying everything needed to create an agent in a space. Every field is
 * required, so the sender must supply the model id, persona, instructions, temperature and space
 * competency profile together.
 */
using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

/// <summary>
/// RPC client-to-server request to add an agent to a space.
/// </summary>
[ProtoContract]
public class AddAgentToSpaceRequest {
  /// <summary>
  /// Field numbers 1 to 7 define the wire layout and must stay stable once clients and server
  /// exchange this message.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid SpacePublicId { get; set; }

  /// <summary>
  /// The username of the agent.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required string AgentUsername { get; set; }
  
  /// <summary>
  /// The public id of the model for use with this space agent.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required Guid ModelPublicId { get; set; }
  
  /// <summary>
  /// The agent's persona.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required string Persona { get; set; }
  
  /// <summary>
  /// The agent's instructions.
  /// </summary>
  [ProtoMember(5, IsRequired = true)]
  public required string Instructions { get; set; }
  
  /// <summary>
  /// The agent's model temperature.
  /// </summary>
  [ProtoMember(6, IsRequired = true)]
  public required float TemperatureFloatBetween0And1Inclusive { get; set; }
  
  /// <summary>
  /// The agent's space competency profile.
  /// </summary>
  [ProtoMember(7, IsRequired = true)]
  public required SpaceCompetencyProfileMessage SpaceCompetencyProfile { get; set; }
}
