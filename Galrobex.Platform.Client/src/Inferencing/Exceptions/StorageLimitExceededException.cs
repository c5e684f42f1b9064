/*
 * Signals an exceeded storage limit as a gRPC FailedPrecondition error, tagged with this class's
 * fixed public error Guid.
 */
using Grpc.Core;
using System;

namespace Galrobex.Platform.Inferencing.Exceptions;

public class StorageLimitExceededException : PlatformRpcException
{
	public StorageLimitExceededException(string message)
		: base(StatusCode.FailedPrecondition, message, ErrorPublicId)
	{
	}

	public static readonly Guid ErrorPublicId = new("6891aab6-f674-42dc-94d3-9fde5030a56d");
}
