/*
 * Snapshot of a file model's id, name and path, which SetState writes back to a message and
 * ToMessage builds a fresh message from. It also keeps the message's id so it can answer
 * IIdProvider<Guid> itself.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using System;

public class FileModelMemento : IMemento<FileModelMessage>, IIdProvider<Guid>
{
    private Guid _iidprovider_Id;

    public FileModelMessage ToMessage() => new()
    {
        LanguageModelPublicId = this.LanguageModelPublicId,
        ModelName = this.ModelName,
        Path = this.Path
    };

    public FileModelMemento(FileModelMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        LanguageModelPublicId = model.LanguageModelPublicId;
        ModelName = model.ModelName;
        Path = model.Path;

        // The cast reaches the explicitly implemented Id, which equals LanguageModelPublicId.
        this._iidprovider_Id = ((IIdProvider<Guid>)model).Id;
    }

    public Guid LanguageModelPublicId { get; set; }

    public string ModelName { get; set; }

    public string Path { get; set; }

    Guid IIdProvider<Guid>.Id => this._iidprovider_Id;

    public virtual void SetState(FileModelMessage model)
    {
        model.LanguageModelPublicId = LanguageModelPublicId;
        model.ModelName = ModelName;
        model.Path = Path;
        // Re-read after the writes, so the cached id follows the restored LanguageModelPublicId.
        this._iidprovider_Id = ((IIdProvider<Guid>)model).Id;
    }
}
