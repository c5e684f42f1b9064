/*
 * Reports how a tracked operation, such as saving an editor, ended.
 */
using Grpc.Core;

namespace Galrobex.Platform.Tooling.CollectionMessages;

public enum ProgressMessageType
{
	Success,
	Failure,
}

public class TrackingProgressMessage(ProgressMessageType messageType)
{
	public ProgressMessageType MessageType => messageType;
}

public class TrackingProgressMessageFactory
{
	public static TrackingProgressMessageFactory Instance { get; } = new();

	public TrackingProgressMessage CreateFailure(RpcException exception) => new(ProgressMessageType.Failure);
}
