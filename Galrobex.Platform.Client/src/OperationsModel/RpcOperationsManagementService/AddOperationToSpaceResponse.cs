/*
 * Reply to adding an operation, carrying the new operation as an OperationMessage.
 */
using Galrobex.Platform.OperationsModel.CollectionMessages;
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

[ProtoContract]
public class AddOperationToSpaceResponse {
	public AddOperationToSpaceResponse() { }

	[ProtoMember (1, IsRequired = true)]
	public required OperationMessage Operation { get; set; }
}
