/*
 * Part of the server stand-in: the failures the client tells apart, with the error id trailer the
 * client reads from a failed call.
 */
using Galrobex.Platform.Inferencing.Exceptions;
using Grpc.Core;

namespace Galrobex.ServerStandIn;

public static class Errors
{
	const string ErrorPublicIdKey = "platform-error-public-id";

	public static RpcException InvalidTokens() =>
		new(new Status(StatusCode.Unauthenticated, "The tokens are not valid."), new Metadata { { ErrorPublicIdKey, InvalidTokensException.ErrorPublicId.ToString() } });

	public static RpcException Unauthenticated() => new(new Status(StatusCode.Unauthenticated, "Sign in first."));

	public static RpcException PermissionDenied() => new(new Status(StatusCode.PermissionDenied, "Permission denied."));

	public static RpcException NotFound(string detail) => new(new Status(StatusCode.NotFound, detail));

	public static RpcException AlreadyExists(string detail) => new(new Status(StatusCode.AlreadyExists, detail));

	public static RpcException Unimplemented() => new(new Status(StatusCode.Unimplemented, "Not served by this server."));

	public static RpcException InvalidArgument(string detail) => new(new Status(StatusCode.InvalidArgument, detail));

	/// <summary>
	/// A failed precondition that the client tells apart by the error's public id.
	/// </summary>
	public static RpcException FailedPrecondition(Guid errorPublicId, string detail) =>
		new(new Status(StatusCode.FailedPrecondition, detail), new Metadata { { ErrorPublicIdKey, errorPublicId.ToString() } });
}
