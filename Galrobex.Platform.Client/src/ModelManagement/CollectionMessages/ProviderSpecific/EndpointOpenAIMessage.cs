/*
 * Endpoint settings for the OpenAI provider: optional organization and project values plus the
 * provider-side model name, tied to EndpointOpenAIMemento and a view-model named EndpointOpenAIVM.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

[GenerateMemento(Name = EndpointOpenAIMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific.{EndpointOpenAIMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "EndpointOpenAIVM")]
[ProtoContract]
public class EndpointOpenAIMessage : IEndpointConfigurationMessage, IEndpointOpenAI
{
    private const string mementoName = nameof(EndpointOpenAIMemento);

    /// <summary>
    /// Optional on the wire and not a required member, so it may stay null.
    /// </summary>
    [ProtoMember(1, IsRequired = false)]
    public string OpenAIOrganization { get; set; }

    [ProtoMember(2, IsRequired = false)]
    public string OpenAIProject { get; set; }

    /// <summary>
    /// The only required field here; its number 3 matches the Azure message's model-name field.
    /// </summary>
    [ProtoMember(3, IsRequired = true)]
    public required string ThirdPartyModelName { get; set; }
}
