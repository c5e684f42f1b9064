/*
 * Declares no data of its own; it only carries the attributes that tie it to
 * HttpModelConfigurationMemento and a view-model named HttpModelConfigurationVM. Unlike the
 * surrounding messages it has no ProtoContract attribute.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.Security;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

[GenerateMemento(Name = HttpModelConfigurationMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.ModelManagement.CollectionMessages.{HttpModelConfigurationMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "HttpModelConfigurationVM")]
public class HttpModelConfigurationMessage
{
    /// <summary>
    /// Referenced by the attributes through nameof, so a rename of the memento type is caught at
    /// compile time.
    /// </summary>
    private const string mementoName = nameof(HttpModelConfigurationMemento);
}
