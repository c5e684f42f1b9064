/*
 * Reply to updating an operation, carrying the resulting OperationMessage.
 */
using Galrobex.Platform.OperationsModel.CollectionMessages;
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

[ProtoContract]
public class UpdateOperationResponse {
	public UpdateOperationResponse() { }

	[ProtoMember (1, IsRequired = true)]
	public required OperationMessage Operation { get; set; }
}
