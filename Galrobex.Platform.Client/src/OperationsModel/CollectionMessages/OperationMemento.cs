/*
 * Snapshot of an OperationMessage's editable fields: the constructor copies them out and SetState
 * writes them back, so edits can be made on the snapshot and then applied or discarded.
 */
namespace Galrobex.Platform.OperationsModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Shell.SourceGeneration;
using System;

public class OperationMemento : IMemento<OperationMessage>
{
    public OperationMemento(OperationMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        ExternalId = model.ExternalId;
        AccessKey1 = model.AccessKey1;
        AccessKey2 = model.AccessKey2;
        OperationName = model.OperationName;
        OperationPublicId = model.OperationPublicId;
        AgentPublicId = model.AgentPublicId;
        Instructions = model.Instructions;
        // Copies the reference, so the memento and the message share one environment object;
        // changes made inside that object are not held back by the snapshot.
        OperationEnvironment = model.OperationEnvironment;
        Id = model.Id;
    }

    public Guid ExternalId { get; set; }

    public Guid AccessKey1 { get; set; }

    public Guid AccessKey2 { get; set; }

    public string OperationName { get; set; }

    public Guid OperationPublicId { get; set; }

    public Guid AgentPublicId { get; set; }

    public string Instructions { get; set; }

    public OperationEnvironmentMessage OperationEnvironment { get; set; }

    /// <summary>
    /// Captured once at construction; SetState does not update it, even if OperationPublicId has
    /// changed.
    /// </summary>
    public Guid Id { get; }

    /// <summary>
    /// Expects a non-null model; Id is not written because the message derives it from
    /// OperationPublicId.
    /// </summary>
    public virtual void SetState(OperationMessage model)
    {
        model.ExternalId = ExternalId;
        model.AccessKey1 = AccessKey1;
        model.AccessKey2 = AccessKey2;
        model.OperationName = OperationName;
        model.OperationPublicId = OperationPublicId;
        model.AgentPublicId = AgentPublicId;
        model.Instructions = Instructions;
        model.OperationEnvironment = OperationEnvironment;
    }
}
