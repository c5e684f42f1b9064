/*
 * Snapshot of an HttpModelMessage that can also build a fresh message through ToMessage. It keeps
 * its own copy of the model's id, taken at construction and refreshed after every SetState.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using System;
using System.Collections.Generic;

public class HttpModelMemento : IMemento<HttpModelMessage>, IIdProvider<Guid>
{
    private Guid _iidprovider_Id;

    /// <summary>
    /// Every required member must be set here or the initializer will not compile; ModelSettings is
    /// the same list object, not a copy, so message and memento share it.
    /// </summary>
    public HttpModelMessage ToMessage() => new()
    {
        ModelName = this.ModelName,
        LanguageModelPublicId = this.LanguageModelPublicId,
        ApiFormatId = this.ApiFormatId,
        EndpointProviderId = this.EndpointProviderId,
        ModelSettings = this.ModelSettings
    };

    public HttpModelMemento(HttpModelMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        LanguageModelPublicId = model.LanguageModelPublicId;
        ModelName = model.ModelName;
        ApiFormatId = model.ApiFormatId;
        EndpointProviderId = model.EndpointProviderId;
        ModelSettings = model.ModelSettings;

        this._iidprovider_Id = ((IIdProvider<Guid>)model).Id;
    }

    public Guid LanguageModelPublicId { get; set; }

    public string ModelName { get; set; }

    public ApiFormatId ApiFormatId { get; set; }

    public EndpointProviderId EndpointProviderId { get; set; }

    public IList<HttpModelSettingMessage> ModelSettings { get; set; }

    Guid IIdProvider<Guid>.Id => this._iidprovider_Id;

    public virtual void SetState(HttpModelMessage model)
    {
        model.LanguageModelPublicId = LanguageModelPublicId;
        model.ModelName = ModelName;
        model.ApiFormatId = ApiFormatId;
        model.EndpointProviderId = EndpointProviderId;
        model.ModelSettings = ModelSettings;
        // Read after the writes above, so the cached id matches the LanguageModelPublicId just
        // restored; a memento edited to id X leaves both model and memento reporting X.
        this._iidprovider_Id = ((IIdProvider<Guid>)model).Id;
    }
}
