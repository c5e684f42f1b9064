/*
 * Request for the tasks that could be assigned to a user, identified by public id; the response
 * message declares no members.
 */
using ProtoBuf;

using System;

namespace Galrobex.Platform.WorkflowModel.RpcTaskService;

[ProtoContract]
public class GetTasksThatCanBeAssignedToUserRequest
{
  [ProtoMember(1, IsRequired = true)]
  public required Guid UserPublicId { get; set; }
}

[ProtoContract]
public class GetTasksThatCanBeAssignedToUserResponse;
