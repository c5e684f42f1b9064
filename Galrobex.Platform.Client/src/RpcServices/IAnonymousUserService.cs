/*
 * Declares the unary gRPC contract for calls made before a user is signed in: registration, owner
 * setup, login, token refresh, invitation checks and password resets. Each method takes one
 * request message and an optional CallContext. protobuf-net.Grpc uses that context to carry
 * headers and cancellation, and callers can leave it at default. Several calls pair a check with
 * an action, such as validating an invitation next to registering after one, or validating a
 * password reset next to resetting the password.
 */
using Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

/// <summary>
/// The string is the wire-level service name, so client and server must use the same one; changing
/// it breaks existing callers.
/// </summary>
[Service("galrobex.platform.v1.AnonymousUserService")]
public interface IAnonymousUserService
{
	// API

	Task<CommenceRegistrationResponse> CommenceRegistration( CommenceRegistrationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<CompleteRegistrationResponse> CompleteRegistration( CompleteRegistrationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<CompleteOwnerRegistrationResponse> CompleteOwnerRegistration( CompleteOwnerRegistrationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<GetSystemInformationResponse> GetSystemInformation( GetSystemInformationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<IsUsernameAvailableResponse> IsUsernameAvailable( IsUsernameAvailableRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<LoginResponse> Login( LoginRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<RefreshTokensResponse> RefreshTokens( RefreshTokensRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<RegisterUserAfterInvitationResponse> RegisterUserAfterInvitation( RegisterUserAfterInvitationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<ResetPasswordResponse> ResetPassword( ResetPasswordRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<GetRequiredSettingsResponse> GetRequiredSettings( GetRequiredSettingsRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<SaveRequiredSettingsResponse> SaveRequiredSettings( SaveRequiredSettingsRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<SendPasswordResetEmailResponse> SendPasswordResetEmail( SendPasswordResetEmailRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<ValidateInvitationResponse> ValidateInvitation( ValidateInvitationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<ValidatePasswordResponse> ValidatePassword( ValidatePasswordRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<ValidatePasswordResetResponse> ValidatePasswordReset( ValidatePasswordResetRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<ValidateSetupAccessKeyResponse> ValidateSetupAccessKey( ValidateSetupAccessKeyRequest request, ProtoBuf.Grpc.CallContext context = default );
}
