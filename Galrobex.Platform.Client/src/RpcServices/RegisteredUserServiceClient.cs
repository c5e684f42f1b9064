/*
 * Signs the user out by forwarding one SignOutRequest to the remote RegisteredUserService through
 * a caller-supplied gRPC call invoker and returning the task for the single response. The method
 * only sends the request: it clears no local session data and leaves the invoker as it is. Any
 * local sign-out steps are left to the caller.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IRegisteredUserService with a single forwarding method and no state of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class RegisteredUserServiceClient : IRegisteredUserService
    {
        /// <summary>
        /// Assigned once in the constructor and used by SignOut for every call.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Keeps the invoker as passed, without checking it for null.
        /// </summary>
        public RegisteredUserServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// The route /galrobex.platform.v1.RegisteredUserService/SignOut is built from these two
        /// strings. The protobuf-net marshallers are created once per type.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutRequest, global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutRequest, global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.RegisteredUserService", "SignOut", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutResponse>());

        /// <summary>
        /// Sends one sign-out request and yields one response; the default CallContext gives no
        /// deadline or cancellation.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutResponse> SignOut(global::Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The null host leaves the target to the channel. The response task is returned
            // unawaited, so a failed sign-out shows up only as an RpcException when the caller
            // awaits it.
            return this.invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
