/*
 * Asks to delete operations, which are named by public Guid.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class DeleteOperationsRequest {
	public DeleteOperationsRequest() { }

	/// <summary>
	/// A HashSet collapses duplicate ids. There is no initializer, so callers must supply the set.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required HashSet<Guid> OperationPublicIds { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
