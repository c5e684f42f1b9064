/*
 * Returns the operation's Guid together with its newly issued access key.
 */
using System;
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class RegenerateAccessKeyResponse {
	public RegenerateAccessKeyResponse() { }

	[ProtoMember (1, IsRequired = true)]
	public required Guid OperationPublicId { get; set; }

	/// <summary>
	/// This is not a C# required member, so if it is never set it holds Guid.Empty.
	/// </summary>
	[ProtoMember (2, IsRequired = true)]
	public Guid AccessKey { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
