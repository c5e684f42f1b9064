/*
 * Protobuf message for one telemetry event: its definition id, its creation time, and two optional
 * slots each for string, long, boolean, double and GUID values. This type does not fix which slots
 * a given event fills. Nullable slots left as null are not written to the serialized message.
 */
using Galrobex.Platform.EntityModel;

using ProtoBuf;

using System;

namespace Galrobex.Platform.Telemetry.RpcTelemetryService;

[ProtoContract]
public class TelemetryEventMessage
{
  [ProtoMember(1, IsRequired = true)]
  public required TelemetryDefinitionId TelemetryDefinitionId { get; set; }

  [ProtoMember(2, IsRequired = true)]
  public DateTime CreatedOn { get; set; }

  [ProtoMember(3, IsRequired = false)]
  public string? String1 { get; set; }

  [ProtoMember(4, IsRequired = false)]
  public string? String2 { get; set; }

  [ProtoMember(5, IsRequired = false)]
  public long? Long1 { get; set; }

  [ProtoMember(6, IsRequired = false)]
  public long? Long2 { get; set; }

  [ProtoMember(7, IsRequired = false)]
  public bool? Bool1 { get; set; }

  [ProtoMember(8, IsRequired = false)]
  public bool? Bool2 { get; set; }

  [ProtoMember(9, IsRequired = false)]
  public double? Real1 { get; set; }

  [ProtoMember(10, IsRequired = false)]
  public double? Real2 { get; set; }

  [ProtoMember(11, IsRequired = false)]
  public Guid? Guid1 { get; set; }

  [ProtoMember(12, IsRequired = false)]
  public Guid? Guid2 { get; set; }
}
