/*
 * Protobuf contract for a space-level competency summary, with a flag saying whether it overrides
 * the global profile.
 */
using ProtoBuf;

namespace Galrobex.Platform.AgentsModel;

[ProtoContract]
public class SpaceCompetencyProfileMessage : ICompetencyProfile {
  [ProtoMember(1, IsRequired = true)]
  public required string Summary { get; set; }

  [ProtoMember(2, IsRequired = true)]
  public required bool OverridesGlobalProfile { get; set; }
}
