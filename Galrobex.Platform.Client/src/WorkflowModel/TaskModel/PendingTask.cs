/*
 * Protobuf message describing a pending task by title, pending instance id and space id, all three
 * marked required on the wire.
 */
using System;

using ProtoBuf;

namespace Galrobex.Platform.WorkflowModel.TaskModel;

[ProtoContract]
public class PendingTask
{
  [ProtoMember(1, IsRequired = true)]
  public required string Title { get; set; }
  [ProtoMember(2, IsRequired = true)]
  public required Guid PendingInstancePublicId { get; set; }
  [ProtoMember(3, IsRequired = true)]
  public required Guid SpacePublicId { get; set; }
}
