/*
 * Snapshot of a model summary's id, name and type that SetState writes back, and which answers
 * IIdProvider<Guid> from an id cached off the message.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using System;

public class ModelSummaryMemento : IMemento<ModelSummaryMessage>, IIdProvider<Guid>
{
    private Guid _iidprovider_Id;

    public ModelSummaryMemento(ModelSummaryMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        LanguageModelPublicId = model.LanguageModelPublicId;
        ModelName = model.ModelName;
        ModelTypeId = model.ModelTypeId;

        // Cached from the message's explicit Id, equal to LanguageModelPublicId at this point.
        this._iidprovider_Id = ((IIdProvider<Guid>)model).Id;
    }

    public Guid LanguageModelPublicId { get; set; }

    public string ModelName { get; set; }

    public ModelTypeId ModelTypeId { get; set; }

    Guid IIdProvider<Guid>.Id => this._iidprovider_Id;

    public virtual void SetState(ModelSummaryMessage model)
    {
        model.LanguageModelPublicId = LanguageModelPublicId;
        model.ModelName = ModelName;
        model.ModelTypeId = ModelTypeId;
        // Refreshed after the writes, so restoring a changed LanguageModelPublicId also changes
        // the memento's own Id.
        this._iidprovider_Id = ((IIdProvider<Guid>)model).Id;
    }
}
