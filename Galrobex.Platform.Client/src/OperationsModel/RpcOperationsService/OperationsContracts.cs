/*
 * Whether an activity requires a tool, and the request of the operations service's Chat call.
 */
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsService;

/// <summary>
/// Stored as ChatEnvironmentTool.ToolPresenceId, so it is a byte.
/// </summary>
public enum ToolPresence : byte
{
	NotRequired = 0,
	Required = 1,
}

/// <summary>
/// No client code builds a chat request; the contract only names it.
/// </summary>
[ProtoContract]
public class ChatRequest
{
}
