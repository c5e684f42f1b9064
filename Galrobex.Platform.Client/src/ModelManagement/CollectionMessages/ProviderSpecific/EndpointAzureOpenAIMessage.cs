/*
 * Endpoint settings for the Azure OpenAI provider, holding only the provider-side model name. Its
 * attributes tie it to EndpointAzureMemento and a view-model named EndpointAzureVM.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

[GenerateMemento(Name = EndpointAzureOpenAIMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific.{EndpointAzureOpenAIMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "EndpointAzureVM")]
[ProtoContract]
public class EndpointAzureOpenAIMessage : IEndpointConfigurationMessage, IEndpointAzureOpenAI
{
    private const string mementoName = nameof(EndpointAzureMemento);

    /// <summary>
    /// Uses field number 3, the same number EndpointOpenAIMessage gives its ThirdPartyModelName, so
    /// both carry the name in the same field.
    /// </summary>
    [ProtoMember(3, IsRequired = true)]
    public required string ThirdPartyModelName { get; set; }
}
