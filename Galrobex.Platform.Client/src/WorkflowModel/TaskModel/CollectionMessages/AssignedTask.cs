/*
 * Wraps a pending task as an assigned entity; its identity is the task's pending instance id,
 * which is not serialized.
 */
using System;

using Calcium;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;

using ProtoBuf;

namespace Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

[ProtoContract]
public class AssignedTask : IEntity<Guid>
{
    [ProtoMember(1)]
    public required PendingTask Task { get; set; }

    [ProtoIgnore]
    public Guid Id => Task.PendingInstancePublicId;
}
