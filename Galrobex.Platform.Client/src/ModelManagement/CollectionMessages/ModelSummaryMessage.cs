/*
 * Short listing form of a language model: public id, name and model type, tied by its attributes
 * to ModelSummaryMemento and a view-model named ModelSummaryVM.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System;

[GenerateMemento(Name = ModelSummaryMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.ModelManagement.CollectionMessages.{ModelSummaryMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "ModelSummaryVM")]
[ProtoContract]
public class ModelSummaryMessage : IEntity<Guid>
{
    private const string mementoName = nameof(ModelSummaryMemento);

    [ProtoMember(1, IsRequired = true)]
    public required Guid LanguageModelPublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string ModelName { get; set; }

    /// <summary>
    /// Records the model's type id in place of the file path or endpoint details the other model
    /// messages carry.
    /// </summary>
    [ProtoMember(3, IsRequired = true)]
    public required ModelTypeId ModelTypeId { get; set; }

    /// <summary>
    /// Explicit interface member mirroring LanguageModelPublicId, visible only through
    /// IIdProvider&lt;Guid&gt; and not serialized.
    /// </summary>
    [ProtoIgnore]
    Guid IIdProvider<Guid>.Id => LanguageModelPublicId;
}
