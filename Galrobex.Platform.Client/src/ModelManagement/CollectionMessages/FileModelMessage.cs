/*
 * Describes a language model deployed from a file: its public id, name and path. The attributes
 * tie it to FileModelMemento and a view-model named FileModelVM, and it is one of the
 * IDeployedModelMessage kinds alongside HttpModelMessage.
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

[GenerateMemento(Name = FileModelMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.ModelManagement.CollectionMessages.{FileModelMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "FileModelVM")]
[ProtoContract]
public class FileModelMessage : IEntity<Guid>, IDeployedModelMessage
{
    /// <summary>
    /// nameof keeps the attribute arguments in step with the memento's type name.
    /// </summary>
    private const string mementoName = nameof(FileModelMemento);

    [ProtoMember(1, IsRequired = true)]
    public required Guid LanguageModelPublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string ModelName { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required string Path { get; set; }

    /// <summary>
    /// Implemented explicitly, so Id is reachable only through the interface; it mirrors
    /// LanguageModelPublicId and is not serialized.
    /// </summary>
    [ProtoIgnore]
    Guid IIdProvider<Guid>.Id => LanguageModelPublicId;
}
