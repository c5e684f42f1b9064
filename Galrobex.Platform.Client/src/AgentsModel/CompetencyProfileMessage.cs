/*
 * Protobuf contract carrying a single required competency summary.
 */
using ProtoBuf;

namespace Galrobex.Platform.AgentsModel;

[ProtoContract]
public class CompetencyProfileMessage : ICompetencyProfile {
  [ProtoMember(1, IsRequired = true)]
  public required string Summary { get; set; }
}
