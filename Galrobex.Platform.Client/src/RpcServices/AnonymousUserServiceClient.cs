/*
 * Turns calls on IAnonymousUserService into unary gRPC requests to the
 * galrobex.platform.v1.AnonymousUserService service. Each operation has two parts. A static Method
 * descriptor fixes the service name, the operation name and the protobuf-net marshallers for its
 * request and response types. An instance method hands the request and the caller's call options
 * to the injected CallInvoker and returns only the response task. The invoker is the only state
 * the instance holds. No session, token or cache is kept between calls, so the operations can be
 * called in any order.
 */
namespace Galrobex.Platform.RpcServices;

using global::System.Threading.Tasks;
using global::ProtoBuf;
using global::ProtoBuf.Grpc;
using global::ProtoBuf.Grpc.Configuration;

/// <summary>
/// Works purely by forwarding. Nothing here checks requests, retries or looks at responses. A
/// non-OK status from the server surfaces as an RpcException from the awaited task, not as a return
/// value.
/// </summary>
internal sealed class AnonymousUserServiceClient : IAnonymousUserService
{
    /// <summary>
    /// Every operation goes through this invoker. This class sets no target address, credentials or
    /// interceptors of its own, so any of those come from the invoker.
    /// </summary>
    private readonly global::Grpc.Core.CallInvoker invoker;

    /// <summary>
    /// Stores the invoker as given, with no null check. A null argument only shows up when the
    /// first operation dereferences it.
    /// </summary>
    public AnonymousUserServiceClient(global::Grpc.Core.CallInvoker invoker)
    {
        this.invoker = invoker;
    }

    /// <summary>
    /// Built once and shared by all instances. MethodType.Unary means exactly one request message
    /// and one response message. The service and operation names combine into the path
    /// /galrobex.platform.v1.AnonymousUserService/CommenceRegistration. Both marshallers come from
    /// protobuf-net's default binder configuration, so the request and response types must be ones
    /// protobuf-net can serialize.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationResponse> __Method_CommenceRegistration = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "CommenceRegistration",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationResponse>());

    
    /// <summary>
    /// The null host argument means no per-call host override, so the invoker's own target is used.
    /// The CallOptions come from the caller's CallContext. With the default context, that means no
    /// deadline, no cancellation token and no extra headers. Only ResponseAsync is returned, so
    /// response headers and trailers are not exposed to the caller.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationResponse> CommenceRegistration(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CommenceRegistrationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_CommenceRegistration, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path is /galrobex.platform.v1.AnonymousUserService/CompleteRegistration. If either name
    /// string differs from what the server registers, the call fails with an Unimplemented status.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationResponse> __Method_CompleteRegistration = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "CompleteRegistration",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationResponse>());

    
    /// <summary>
    /// To bound this call, pass a CallContext whose CallOptions carry a deadline or a cancellation
    /// token. Without one, the task waits until the server or channel ends the call.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationResponse> CompleteRegistration(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteRegistrationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_CompleteRegistration, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// Uses its own request and response types, separate from CompleteRegistration. The server
    /// picks the handler by the operation name in the path, not by the shape of the payload.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationResponse> __Method_CompleteOwnerRegistration = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "CompleteOwnerRegistration",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationResponse>());

    
    /// <summary>
    /// Cancelling through the CallContext token ends the task with an RpcException whose status is
    /// Cancelled. A passed deadline ends it with DeadlineExceeded.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationResponse> CompleteOwnerRegistration(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.CompleteOwnerRegistrationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_CompleteOwnerRegistration, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// Because the descriptor is static readonly, creating many client instances does not build the
    /// marshallers again for each one.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationResponse> __Method_GetSystemInformation = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "GetSystemInformation",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationResponse>());

    
    /// <summary>
    /// Any metadata in the CallContext's CallOptions is sent as request headers. Interceptors on
    /// the invoker may add more before the call leaves.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationResponse> GetSystemInformation(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetSystemInformationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_GetSystemInformation, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in IsUsernameAvailable. The answer travels only inside the response message,
    /// and this proxy does not read it.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableResponse> __Method_IsUsernameAvailable = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "IsUsernameAvailable",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableResponse>());

    
    /// <summary>
    /// The response is returned as the server sent it. Checking the same name twice makes two
    /// separate round trips, because nothing is cached.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableResponse> IsUsernameAvailable(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.IsUsernameAvailableRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_IsUsernameAvailable, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in Login. It shares the service name with every other operation in this class,
    /// so all of them must be served by the same service on the server.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginResponse> __Method_Login = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "Login",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginResponse>());

    
    /// <summary>
    /// The LoginResponse is passed back untouched. This class keeps no credentials from it, so
    /// later calls carry them only if the caller adds them through the CallContext or the invoker.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginResponse> Login(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.LoginRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_Login, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in RefreshTokens. It uses the same unary request and response pattern as
    /// Login.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensResponse> __Method_RefreshTokens = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "RefreshTokens",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensResponse>());

    
    /// <summary>
    /// Each refresh is an independent call. This proxy does not serialize concurrent refreshes or
    /// replace tokens it never stored.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensResponse> RefreshTokens(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RefreshTokensRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_RefreshTokens, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in RegisterUserAfterInvitation. It is a different operation from
    /// CompleteRegistration, with its own message types.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationResponse> __Method_RegisterUserAfterInvitation = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "RegisterUserAfterInvitation",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationResponse>());

    
    /// <summary>
    /// Any invitation data must already be inside the request. This proxy neither validates nor
    /// supplements it.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationResponse> RegisterUserAfterInvitation(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.RegisterUserAfterInvitationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_RegisterUserAfterInvitation, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in ResetPassword. Like every descriptor here, its marshallers are resolved
    /// once, when the static field is initialized.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordResponse> __Method_ResetPassword = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "ResetPassword",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordResponse>());

    
    /// <summary>
    /// The request is forwarded unchanged. Any precondition on it is enforced only by the server,
    /// and a refusal comes back as a failed task.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordResponse> ResetPassword(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ResetPasswordRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_ResetPassword, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in GetRequiredSettings. It pairs with SaveRequiredSettings, but each has its
    /// own descriptor and message types.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsResponse> __Method_GetRequiredSettings = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "GetRequiredSettings",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsResponse>());

    
    /// <summary>
    /// Returns the server's settings response directly, with no local copy kept. Reading again
    /// means another call.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsResponse> GetRequiredSettings(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.GetRequiredSettingsRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_GetRequiredSettings, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in SaveRequiredSettings.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsResponse> __Method_SaveRequiredSettings = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "SaveRequiredSettings",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsResponse>());

    
    /// <summary>
    /// Each save is a single unary call with no retry. If the task faults, this proxy cannot tell
    /// whether the server applied the change.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsResponse> SaveRequiredSettings(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SaveRequiredSettingsRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_SaveRequiredSettings, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in SendPasswordResetEmail.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailResponse> __Method_SendPasswordResetEmail = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "SendPasswordResetEmail",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailResponse>());

    
    /// <summary>
    /// The task completes once the server answers. Whether any email has actually gone out is
    /// whatever the response reports.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailResponse> SendPasswordResetEmail(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.SendPasswordResetEmailRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_SendPasswordResetEmail, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in ValidateInvitation.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationResponse> __Method_ValidateInvitation = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "ValidateInvitation",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationResponse>());

    
    /// <summary>
    /// Like ValidatePassword, ValidatePasswordReset and ValidateSetupAccessKey, the outcome of the
    /// check arrives in the response message. A failed task means the call itself failed.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationResponse> ValidateInvitation(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateInvitationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_ValidateInvitation, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in ValidatePassword.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResponse> __Method_ValidatePassword = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "ValidatePassword",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResponse>());

    
    /// <summary>
    /// Sends the request over the invoker's channel exactly as given. No local check runs before
    /// the round trip.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResponse> ValidatePassword(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_ValidatePassword, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in ValidatePasswordReset. This name is distinct from ResetPassword, so the two
    /// reach different server handlers.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetResponse> __Method_ValidatePasswordReset = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "ValidatePasswordReset",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetResponse>());

    
    /// <summary>
    /// The request is forwarded without modification, and the response is returned without being
    /// examined.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetResponse> ValidatePasswordReset(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidatePasswordResetRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_ValidatePasswordReset, null!, context.CallOptions, request).ResponseAsync;

    /// <summary>
    /// The path ends in ValidateSetupAccessKey. This is the last descriptor in the service; every
    /// one shares the same service name string.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyResponse> __Method_ValidateSetupAccessKey = new global::Grpc.Core.Method<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyRequest, global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.AnonymousUserService",
        "ValidateSetupAccessKey",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyResponse>());

    
    /// <summary>
    /// The key travels inside the request over whatever channel the invoker uses. The server's
    /// verdict comes back in the response.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyResponse> ValidateSetupAccessKey(global::Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService.ValidateSetupAccessKeyRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_ValidateSetupAccessKey, null!, context.CallOptions, request).ResponseAsync;
}
