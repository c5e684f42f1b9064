/*
 * Signals invalid tokens as a gRPC Unauthenticated error, tagged with this class's fixed public
 * error Guid for identification.
 */
using Grpc.Core;
using System;

namespace Galrobex.Platform.Inferencing.Exceptions;

public class InvalidTokensException : PlatformRpcException
{
	public InvalidTokensException(string message)
		: base(StatusCode.Unauthenticated, message, ErrorPublicId)
	{
	}

	public static readonly Guid ErrorPublicId = new("fdec3f81-d7cc-41ce-9297-4f0e173fef89");
}
