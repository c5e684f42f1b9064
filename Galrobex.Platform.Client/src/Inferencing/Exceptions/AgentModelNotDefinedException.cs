/*
 * Signals that no agent model is defined as a gRPC FailedPrecondition error, tagged with this
 * class's fixed public error Guid.
 */
using Grpc.Core;
using System;

namespace Galrobex.Platform.Inferencing.Exceptions;

public class AgentModelNotDefinedException : PlatformRpcException
{
	public AgentModelNotDefinedException(string message)
		: base(StatusCode.FailedPrecondition, message, ErrorPublicId)
	{
	}

	public static readonly Guid ErrorPublicId = new("b591da51-a44b-4692-a511-dc506bad786e");
}
