/*
 * Signals a failed model call as a gRPC FailedPrecondition error, tagged with this class's fixed
 * public error Guid.
 */
using Grpc.Core;
using System;

namespace Galrobex.Platform.Inferencing.Exceptions;

public class ModelCallException : PlatformRpcException
{
	public ModelCallException(string message)
		: base(StatusCode.FailedPrecondition, message, ErrorPublicId)
	{
	}

	public static readonly Guid ErrorPublicId = new("df5b8b4b-5b1b-40f3-b0b4-08965fc7df52");
}
