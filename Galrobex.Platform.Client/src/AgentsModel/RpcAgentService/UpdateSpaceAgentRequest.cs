using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

/// <summary>
/// RPC client-to-server request to update an agent related to a space.
/// </summary>
[ProtoContract]
public class UpdateSpaceAgentRequest {
  /// <summary>
  /// The agent public id.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid AgentPublicId { get; set; }

  /// <summary>
  /// The space public id.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required Guid SpacePublicId { get; set; }

  /// <summary>
  /// The properties defining the result delta.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public SpaceAgentPropertyFlags Flags { get; set; }

  /// <summary>
  /// The new username, or <see langword="null"/> for no change.
  /// </summary>
  [ProtoMember(4, IsRequired = false)]
  public string? Username { get; set; }
  
  /// <summary>
  /// The new space agent model public id, or null for no change.
  /// </summary>
  [ProtoMember(5, IsRequired = false)]
  public Guid? ModelPublicId { get; set; }

  /// <summary>
  /// The new space agent persona, or null for no change.
  /// </summary>
  [ProtoMember(6, IsRequired = false)]
  public string? Persona { get; set; }

  /// <summary>
  /// The new space agent instructions, or null for no change.
  /// </summary>
  [ProtoMember(7, IsRequired = false)]
  public string? Instructions { get; set; }
  
  /// <summary>
  /// The space agent temperature, or null for no change.
  /// </summary>
  [ProtoMember(8, IsRequired = false)]
  public float? TemperatureFloatBetween0And1Inclusive { get; set; }

  /// <summary>
  /// The space agent competency profile.
  /// </summary>
  [ProtoMember(9, IsRequired = false)]
  public SpaceCompetencyProfileMessage? SpaceCompetencyProfile { get; set; }
}
