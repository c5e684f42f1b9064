/*
 * Declares the unary gRPC contract for adding operations to a space, updating and deleting them,
 * and regenerating an access key.
 */
using Galrobex.Platform.OperationsModel.RpcOperationsManagementService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.OperationsManagementService" )]
public interface IOperationsManagementService
{
	// Modification

	Task<AddOperationToSpaceResponse> AddOperationToSpace( AddOperationToSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateOperationResponse> UpdateOperation( UpdateOperationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteOperationsResponse> DeleteOperations( DeleteOperationsRequest request, ProtoBuf.Grpc.CallContext context = default );
	/// <summary>
	/// RegenerateAccessKeyRequest resolves through this file's using to the operations namespace,
	/// so it is a different type from the same-named ones in other services.
	/// </summary>
	Task<RegenerateAccessKeyResponse> RegenerateAccessKey( RegenerateAccessKeyRequest request, ProtoBuf.Grpc.CallContext context = default );
}
