/*
 * Wraps a pending task as an unassigned entity, exposing the task's pending instance id as an
 * identity that is not serialized.
 */
using System;

using Calcium;

using Galrobex.Platform.EntityModel.DeliveryModel;

using ProtoBuf;

namespace Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

[ProtoContract]
public class UnassignedTask : IEntity<Guid>
{
  [ProtoMember(1)]
  public required PendingTask Task { get; set; }

  [ProtoIgnore]
  public Guid Id => Task.PendingInstancePublicId;
}
