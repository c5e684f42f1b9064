/*
 * Request and response messages for fetching the tasks assigned to a user, identified by public
 * id; the response carries the tasks as a required list.
 */
using Galrobex.Platform.WorkflowModel.TaskModel.CollectionMessages;

using ProtoBuf;

using System;
using System.Collections.Generic;

namespace Galrobex.Platform.WorkflowModel.RpcTaskService;

[ProtoContract]
public class GetTasksAssignedToUserRequest
{
  [ProtoMember(1, IsRequired = true)]
  public required Guid UserPublicId { get; set; }
}

[ProtoContract]
public class GetTasksAssignedToUserResponse
{
  [ProtoMember(1, IsRequired = true)]
  public required IList<AssignedTask> Tasks { get; set; }
}
