/*
 * Declares the gRPC contract for file storage. Unary calls delete, move and rename items and
 * create directories. DownloadFiles streams from server to client, and UploadFiles streams from
 * client to server.
 */
using Galrobex.Platform.IsolatedStorageModel.RpcStorageService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.StorageService")]
public interface IStorageService
{
	Task<DeleteFilesResponse> DeleteFiles( DeleteFilesRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<MoveFilesResponse> MoveFiles( MoveFilesRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<CreateDirectoryResponse> CreateDirectory( CreateDirectoryRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<RenameItemResponse> RenameItem( RenameItemRequest request, ProtoBuf.Grpc.CallContext context = default );
	IAsyncEnumerable<DownloadFilesResponse> DownloadFiles( DownloadFilesRequest request, ProtoBuf.Grpc.CallContext context = default );
	/// <summary>
	/// Taking IAsyncEnumerable makes this client streaming: the caller yields request messages and
	/// gets back one response for the whole stream.
	/// </summary>
	Task<UploadFilesResponse> UploadFiles( IAsyncEnumerable<UploadFilesRequest> requestStream, ProtoBuf.Grpc.CallContext context = default );
}
