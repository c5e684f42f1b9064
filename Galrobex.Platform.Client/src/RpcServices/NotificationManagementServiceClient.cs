/*
 * Forwards notification management requests, which delete notifications or set their reading
 * status, to the remote NotificationManagementService through a caller-supplied gRPC call invoker.
 * Each of the two proxy methods takes its static descriptor and the caller's request and
 * CallContext options. It issues a unary call and returns the response task. No state is shared
 * between calls beyond the invoker, so the two methods can be called in any order.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements INotificationManagementService purely by forwarding to the invoker, with no local
    /// checks on the request content.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class NotificationManagementServiceClient : INotificationManagementService
    {
        /// <summary>
        /// The single route to the server for both methods; it is fixed at construction and never
        /// reassigned.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Accepts the invoker without checking it, so a null value only shows up as an exception
        /// on the first call.
        /// </summary>
        public NotificationManagementServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// The route /galrobex.platform.v1.NotificationManagementService/DeleteNotifications is
        /// built from these two strings and must match the server's contract. The protobuf-net
        /// marshallers are resolved once here and reused by every call.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsRequest, global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsRequest, global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.NotificationManagementService", "DeleteNotifications", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsResponse>());

        /// <summary>
        /// Sends one delete request and returns one response; with the default CallContext the call
        /// has no deadline and cannot be cancelled.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsResponse> DeleteNotifications(global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.DeleteNotificationsRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // A null host defers the target to the channel. Errors from the server arrive as an
            // RpcException when the task is awaited, and response headers and trailers are
            // dropped.
            return this.invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Unary descriptor for SetReadingStatus on the same service name, so only the method
        /// string differs from _m0.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusRequest, global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusResponse> _m1 = new global::Grpc.Core.Method<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusRequest, global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.NotificationManagementService", "SetReadingStatus", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusResponse>());

        /// <summary>
        /// Forwards one reading-status change and yields the server's single response; the request
        /// object is passed through untouched.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusResponse> SetReadingStatus(global::Galrobex.Platform.NotificationModel.RpcNotificationManagementService.SetReadingStatusRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Returns the call's response task as is, so the caller's await observes completion,
            // failure and cancellation directly.
            return this.invoker.AsyncUnaryCall(_m1, null, context.CallOptions, request).ResponseAsync;
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
