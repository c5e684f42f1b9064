/*
 * Creates, updates and deletes models on a remote gRPC model service. Each public method takes its
 * static Method descriptor, sends the request through the shared CallInvoker as a unary call and
 * returns the response task, so one request gives one reply or one RpcException. Descriptors fix
 * the route and protobuf-net marshalling and are built once per type. The invoker is the only
 * instance state, and the class itself imposes no order between create, update and delete.
 */
namespace Galrobex.Platform.RpcServices
{
    internal sealed class ModelServiceClient : global::Galrobex.Platform.RpcServices.IModelService {
        /// <summary>
        /// All model requests go through this invoker and whatever channel and interceptors it was
        /// built with.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;
        /// <summary>
        /// No null check is made, so a null invoker only fails on the first method call.
        /// </summary>
        public ModelServiceClient(global::Grpc.Core.CallInvoker invoker) {
            this.invoker = invoker;
        }

        /// <summary>
        /// Passing null as the host uses the invoker's default target. A default context gives call
        /// options with no deadline, headers or cancellation, so those must be set on the context
        /// when needed. Only the response task is returned, without headers or trailers.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgResponse> CreateHttpModelForOrg(global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_CreateHttpModelForOrg, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Same unary flow as CreateHttpModelForOrg, routed to the update method.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgResponse> UpdateHttpModelForOrg(global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_UpdateHttpModelForOrg, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// One request becomes one unary call, however many models it names, giving one task and
        /// one outcome.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsResponse> DeleteModels(global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_DeleteModels, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// The two strings form the route /galrobex.platform.v1.ModelService/CreateHttpModelForOrg,
        /// which must match the server exactly. Both marshallers come from protobuf-net's default
        /// binder configuration, so the message types must be serializable by it.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgRequest, global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgResponse> __Method_CreateHttpModelForOrg = new global::Grpc.Core.Method<global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgRequest, global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.ModelService",
            "CreateHttpModelForOrg",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.ModelManagement.RpcModelService.CreateHttpModelForOrgResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgRequest, global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgResponse> __Method_UpdateHttpModelForOrg = new global::Grpc.Core.Method<global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgRequest, global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.ModelService",
            "UpdateHttpModelForOrg",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.ModelManagement.RpcModelService.UpdateHttpModelForOrgResponse>());

        /// <summary>
        /// Built once at type initialization, like the other descriptors, and shared by every
        /// instance.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsRequest, global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsResponse> __Method_DeleteModels = new global::Grpc.Core.Method<global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsRequest, global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.ModelService",
            "DeleteModels",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.ModelManagement.RpcModelService.DeleteModelsResponse>());
    }
}
