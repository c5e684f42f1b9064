/*
 * Response holding one page of telemetry event messages, wrapped in the shared EntityPage type.
 */
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.RpcServiceModel.RpcMessages;

using ProtoBuf;


namespace Galrobex.Platform.Telemetry.RpcTelemetryService
{
  [ProtoContract]
  public class GetTelemetryEventsResponse
  {
    [ProtoMember(1, IsRequired = true)]
    public required EntityPage<TelemetryEventMessage> TelemetryEventsPage { get; set; }
  }
}
