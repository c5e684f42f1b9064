/*
 * Asks for a new access key for one position of an operation.
 */
using System;
using ProtoBuf;
using Galrobex.Platform.Tooling;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class RegenerateAccessKeyRequest {
	public RegenerateAccessKeyRequest() { }

	[ProtoMember (1, IsRequired = true)]
	public required Guid OperationPublicId { get; set; }

	/// <summary>
	/// This is not a C# required member, so if it is never set it holds the enum's zero value.
	/// </summary>
	[ProtoMember (2, IsRequired = true)]
	public AccessKeyPosition AccessKeyPosition { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
