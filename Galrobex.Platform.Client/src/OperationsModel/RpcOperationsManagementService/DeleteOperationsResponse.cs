/*
 * Empty reply confirming that operations were deleted.
 */
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsManagementService;

[ProtoContract]
public class DeleteOperationsResponse {
	public DeleteOperationsResponse() { }
}
