/*
 * Passes secret operations from the secrecy interface to a remote gRPC service, using one
 * CallInvoker supplied at construction. Adding, updating and deleting are each a single unary
 * call. The request goes out unchanged with the context's call options, and the returned task
 * completes with the reply or faults with an RpcException. Static descriptors bind each method to
 * its remote name and its protobuf-net marshallers.
 */
#pragma warning disable CS0612, CS0618, CS1591, CS3021, IDE0079, IDE1006, RCS1036, RCS1057, RCS1085, RCS1192
#region Designer generated code
using global::System;
using global::System.Buffers;
using global::System.IO;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq;
using global::System.Net;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::ProtoBuf;
using global::ProtoBuf.Grpc;
using global::ProtoBuf.Grpc.Configuration;
using __MethodType = global::Grpc.Core.MethodType;
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Hidden from editor browsing and skipped by the debugger's step-into; it holds no logic
    /// besides forwarding calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protogen", null)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class SecretsServiceClient : Galrobex.Platform.RpcServices.ISecretsService
    {
        /// <summary>
        /// The only state; every secret operation goes through this invoker and whatever channel
        /// backs it.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// No null check: a null invoker is noticed only when a method runs, as a
        /// NullReferenceException.
        /// </summary>
        public SecretsServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }
        /// <summary>
        /// A null host keeps the channel's target; the reply arrives only through the returned
        /// task, so headers and trailers are not exposed.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceResponse> AddTextSecretToSpace(global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_AddTextSecretToSpace, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Same unary pattern; the request is neither inspected nor altered here, so this method
        /// adds no validation of its own.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretResponse> UpdateTextSecret(global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_UpdateTextSecret, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Unary with the context's options; a cancelled token or a passed deadline faults the task
        /// with an RpcException.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsResponse> DeleteSecrets(global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_DeleteSecrets, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Created once per type; the full method name is slash, service string, slash and method
        /// name, so this one ends in /SecretsService/AddTextSecretToSpace and must match the
        /// server.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceRequest, global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceResponse> __Method_AddTextSecretToSpace = new global::Grpc.Core.Method<global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceRequest, global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.SecretsService",
            "AddTextSecretToSpace",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceResponse>());

        /// <summary>
        /// Marshallers from protobuf-net's default binder configuration encode and decode both
        /// message types.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretRequest, global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretResponse> __Method_UpdateTextSecret = new global::Grpc.Core.Method<global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretRequest, global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.SecretsService",
            "UpdateTextSecret",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Secrecy.RpcSecretsService.UpdateTextSecretResponse>());

        /// <summary>
        /// Unary kind, matching the AsyncUnaryCall in DeleteSecrets; the name string alone routes
        /// it on the server.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsRequest, global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsResponse> __Method_DeleteSecrets = new global::Grpc.Core.Method<global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsRequest, global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.SecretsService",
            "DeleteSecrets",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Secrecy.RpcSecretsService.DeleteSecretsResponse>());

    }
}

#endregion
