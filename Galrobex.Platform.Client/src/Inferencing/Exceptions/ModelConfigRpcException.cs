/*
 * Signals a model configuration problem as a gRPC FailedPrecondition error, tagged with this
 * class's fixed public error Guid.
 */
using Grpc.Core;
using System;

namespace Galrobex.Platform.Inferencing.Exceptions;

public class ModelConfigRpcException : PlatformRpcException
{
	public ModelConfigRpcException(string message)
		: base(StatusCode.FailedPrecondition, message, ErrorPublicId)
	{
	}

	public static readonly Guid ErrorPublicId = new("cf2fb08c-1328-45e1-90ca-5f376d34ffde");
}
