/*
 * An empty protobuf contract marking a TogetherAI endpoint configuration.
 */
using ProtoBuf;

namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

[ProtoContract]
public class EndpointTogetherAIMessage : IEndpointConfigurationMessage
{
}
