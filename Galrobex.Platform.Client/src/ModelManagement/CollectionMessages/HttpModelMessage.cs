/*
 * Describes a language model reached over HTTP: its public id and name, the API format and
 * endpoint provider it uses, and its list of settings. It is the payload of the create and update
 * requests and responses, and the attributes tie it to HttpModelMemento and a view-model named
 * HttpModelVM.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Security;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System;
using System.Collections.Generic;

[GenerateMemento(Name = HttpModelMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.ModelManagement.CollectionMessages.{HttpModelMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "HttpModelVM")]
[ProtoContract]
public class HttpModelMessage : IEntity<Guid>, IDeployedModelMessage
{
    private const string mementoName = nameof(HttpModelMemento);

    [ProtoMember(1, IsRequired = true)]
    public required Guid LanguageModelPublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string ModelName { get; set; }

    /// <summary>
    /// Field numbers here run 1, 2, 4, 5 and 6; the numbers, not declaration order, fix the wire
    /// layout, so existing ones must not change.
    /// </summary>
    [ProtoMember(4, IsRequired = true)]
    public required ApiFormatId ApiFormatId { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public required EndpointProviderId EndpointProviderId { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public required IList<HttpModelSettingMessage> ModelSettings { get; set; }

    /// <summary>
    /// Explicit, so Id is seen only through the interface; it equals LanguageModelPublicId.
    /// </summary>
    [ProtoIgnore]
    Guid IIdProvider<Guid>.Id => LanguageModelPublicId;
}
