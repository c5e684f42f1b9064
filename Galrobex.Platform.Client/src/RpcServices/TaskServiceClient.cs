/*
 * Queries the task service over two unary remote calls: one fetches the tasks assigned to the
 * user, the other the tasks that could be assigned to them. Both share the call invoker given to
 * the constructor. Each has a static method descriptor that pairs a fixed service name with its
 * method name and protobuf-net's default marshallers. No state is kept between calls, so they can
 * be made in any order.
 */
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc.Client;

namespace Galrobex.Platform.RpcServices;

internal sealed class TaskServiceClient : ITaskService
{
    private readonly global::Grpc.Core.CallInvoker invoker;

    public TaskServiceClient(global::Grpc.Core.CallInvoker invoker)
    {
        this.invoker = invoker;
    }

    /// <summary>
    /// The request goes through the invoker with no host override, so the channel target is used.
    /// Timeouts and cancellation travel in the context's call options.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserResponse> GetTasksAssignedToUser(global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        => this.invoker.AsyncUnaryCall(__Method_GetTasksAssignedToUser, null, context.CallOptions, request).ResponseAsync;
    /// <summary>
    /// Built once for the type by its static initializer, before the first call reads it.
    /// </summary>
    static readonly global::Grpc.Core.Method<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserRequest, global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserResponse> __Method_GetTasksAssignedToUser
        = new global::Grpc.Core.Method<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserRequest, global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserResponse>(
            global::Grpc.Core.MethodType.Unary,
            @"galrobex.platform.v1.TaskService",
            @"GetTasksAssignedToUser",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksAssignedToUserResponse>());

    /// <summary>
    /// Has the same shape as the assigned-tasks call; only the descriptor and message types differ.
    /// A failing status faults the returned task.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserResponse> GetTasksThatCanBeAssignedToUser(global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        => this.invoker.AsyncUnaryCall(__Method_GetTasksThatCanBeAssignedToUser, null, context.CallOptions, request).ResponseAsync;
    /// <summary>
    /// The method name string is part of the wire route, so renaming it breaks the call even if the
    /// C# method keeps its name.
    /// </summary>
    static readonly global::Grpc.Core.Method<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserRequest, global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserResponse> __Method_GetTasksThatCanBeAssignedToUser
        = new global::Grpc.Core.Method<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserRequest, global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserResponse>(
            global::Grpc.Core.MethodType.Unary,
            @"galrobex.platform.v1.TaskService",
            @"GetTasksThatCanBeAssignedToUser",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.WorkflowModel.RpcTaskService.GetTasksThatCanBeAssignedToUserResponse>());
}
