/*
 * Declares unary gRPC calls that list the tasks assigned to a user and the tasks that can be
 * assigned to one, each with its own request and response types.
 */
using Galrobex.Platform.WorkflowModel.RpcTaskService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.TaskService" )]
public interface ITaskService
{
	Task<GetTasksAssignedToUserResponse> GetTasksAssignedToUser( GetTasksAssignedToUserRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<GetTasksThatCanBeAssignedToUserResponse> GetTasksThatCanBeAssignedToUser( GetTasksThatCanBeAssignedToUserRequest request, ProtoBuf.Grpc.CallContext context = default );
}
