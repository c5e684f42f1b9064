/*
 * Asks to add an operation to a space, which is named by its public Guid. It carries the name,
 * instructions, agent Guid and plugin enabled states, and every field is required.
 */
using System;
using System.Collections.Generic;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class AddOperationToSpaceRequest {

	public AddOperationToSpaceRequest() { }

	[ProtoMember (1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember (2, IsRequired = true)]
	public required string OperationName { get; set; }

	[ProtoMember (3, IsRequired = true)]
	public required string Instructions { get; set; }

	[ProtoMember (4, IsRequired = true)]
	public required Guid AgentPublicId { get; set; }

	/// <summary>
	/// Keying by plugin Guid means each plugin can hold only one EnabledState in a request.
	/// </summary>
	[ProtoMember (5, IsRequired = true)]
	public required Dictionary<Guid, EnabledState> PluginEnabledStates { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
