/*
 * Request for the events of one telemetry definition, with optional paging parameters and optional
 * lower and upper bounds on creation time. Only the definition id is required, both in C#
 * initializers and on the wire.
 */
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.RpcServiceModel.RpcMessages;

using ProtoBuf;

using System;

namespace Galrobex.Platform.Telemetry.RpcTelemetryService
{
  [ProtoContract]
  public class GetTelemetryEventsRequest
  {
    [ProtoMember(1, IsRequired = true)]
    public required TelemetryDefinitionId TelemetryDefinitionId { get; set; }

    [ProtoMember(2, IsRequired = false)]
    public PagingParameters? PagingParameters { get; set; }

    [ProtoMember(3, IsRequired = false)]
    public DateTime? CreatedAfterInclusive { get; set; }

    [ProtoMember(4, IsRequired = false)]
    public DateTime? CreatedBeforeExclusive { get; set; }
  }
}
