/*
 * Asks to update an operation, which is named by its public Guid. Every other field is optional on
 * the wire, and a null field is not written, so the request holds only the changes.
 */
using System;
using System.Collections.Generic;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class UpdateOperationRequest {

	public UpdateOperationRequest() { }

	[ProtoMember (1, IsRequired = true)]
	public required Guid OperationPublicId { get; set; }

	/// <summary>
	/// required together with nullable means callers must assign every field, even if only to null.
	/// IsRequired false then leaves a null off the wire.
	/// </summary>
	[ProtoMember (2, IsRequired = false)]
	public required string? OperationName { get; set; }

	[ProtoMember (3, IsRequired = false)]
	public required string? Instructions { get; set; }

	[ProtoMember (4, IsRequired = false)]
	public required Guid? AgentPublicId { get; set; }

	/// <summary>
	/// Null means no plugin states are sent. A non-null dictionary holds one state per plugin Guid.
	/// </summary>
	[ProtoMember (5, IsRequired = false)]
	public required Dictionary<Guid, EnabledState>? PluginEnabledStates { get; set; }

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
