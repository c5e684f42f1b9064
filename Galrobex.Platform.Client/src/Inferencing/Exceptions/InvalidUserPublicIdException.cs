/*
 * Signals an invalid user public id as a gRPC Unauthenticated error, tagged with this class's
 * fixed public error Guid.
 */
using Grpc.Core;
using System;

namespace Galrobex.Platform.Inferencing.Exceptions;

public class InvalidUserPublicIdException : PlatformRpcException
{
	public InvalidUserPublicIdException(string message)
		: base(StatusCode.Unauthenticated, message, ErrorPublicId)
	{
	}

	public static readonly Guid ErrorPublicId = new("d3df4fa7-2f76-4212-acc8-c22f3e966241");
}
