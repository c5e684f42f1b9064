using ProtoBuf;

namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

/// <summary>
/// A message that contains the data needed to create or update a Groq endpoint configuration.
/// </summary>
[ProtoContract]
public class EndpointGroqMessage : IEndpointConfigurationMessage
{
}
