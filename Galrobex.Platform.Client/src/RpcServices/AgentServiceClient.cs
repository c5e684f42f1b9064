/*
 * Client for the agent service that turns each interface method into one unary remote call. Every
 * method has a static Method descriptor holding the service name, the method name and protobuf-net
 * marshallers from the default binder configuration. The method hands that descriptor to the
 * stored CallInvoker, along with the options taken from the CallContext, and returns the response
 * task. Descriptors are built once per type and shared by all instances, while the invoker belongs
 * to each instance. Failures and cancellation surface through the returned task and are not caught
 * here.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Runtime.Serialization;
using global::System.Threading.Tasks;
using global::ProtoBuf;
using global::ProtoBuf.Grpc;
using global::ProtoBuf.Grpc.Configuration;
using global::Galrobex.Platform.RpcServices;

namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IAgentService over a supplied invoker and keeps no other state.
    /// </summary>
    internal sealed class AgentServiceClient : IAgentService
    {
        /// <summary>
        /// Every call goes through this invoker, which is never replaced after construction.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Stores the invoker exactly as given, without any check, for all four methods to use.
        /// </summary>
        public AgentServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// Descriptor for AddAgentToSpace. The service and method names must match the server's
        /// registration exactly, or calls fail with an unimplemented status.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.AgentService",
            "AddAgentToSpace",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceResponse>());

        public global::System.Threading.Tasks.Task<Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceResponse> AddAgentToSpace(Galrobex.Platform.AgentsModel.RpcAgentService.AddAgentToSpaceRequest request, CallContext context = default)
        {
            // Headers are passed as null, so only the CallContext options apply: deadline,
            // cancellation and any headers they carry. A default context gives default options.
            return invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Descriptor for UpdateSpaceAgent, on the same service path as the other three.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentResponse> _m1 = new global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.AgentService",
            "UpdateSpaceAgent",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentResponse>());

        public global::System.Threading.Tasks.Task<Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentResponse> UpdateSpaceAgent(Galrobex.Platform.AgentsModel.RpcAgentService.UpdateSpaceAgentRequest request, CallContext context = default)
        {
            // Same unary call pattern, so cancellation and deadlines come only from the context.
            return invoker.AsyncUnaryCall(_m1, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Descriptor for UpdateOrganizationAgent; its method name string must match the server's
        /// name for it.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentResponse> _m2 = new global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.AgentService",
            "UpdateOrganizationAgent",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentResponse>());

        public global::System.Threading.Tasks.Task<Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentResponse> UpdateOrganizationAgent(Galrobex.Platform.AgentsModel.RpcAgentService.UpdateOrganizationAgentRequest request, CallContext context = default)
        {
            // Same unary call pattern as the space variant, using this organization descriptor.
            return invoker.AsyncUnaryCall(_m2, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Descriptor for DeleteAgents, whose marshallers are fetched once for this request and
        /// response type.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsResponse> _m3 = new global::Grpc.Core.Method<global::Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsRequest, global::Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.AgentService",
            "DeleteAgents",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsResponse>());

        public global::System.Threading.Tasks.Task<Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsResponse> DeleteAgents(Galrobex.Platform.AgentsModel.RpcAgentService.DeleteAgentsRequest request, CallContext context = default)
        {
            // Same unary call pattern; any server error faults the returned task.
            return invoker.AsyncUnaryCall(_m3, null, context.CallOptions, request).ResponseAsync;
        }

    }
}
