/*
 * Snapshot for a message with no fields: the constructor only rejects null and SetState restores
 * nothing.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages;

using Galrobex.Shell.SourceGeneration;
using System;

public class HttpModelConfigurationMemento : IMemento<HttpModelConfigurationMessage>
{
    public HttpModelConfigurationMemento(HttpModelConfigurationMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

    }

    public virtual void SetState(HttpModelConfigurationMessage model)
    {
    }
}
