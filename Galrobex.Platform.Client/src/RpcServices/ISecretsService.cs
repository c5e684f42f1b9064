/*
 * Declares unary gRPC calls to add a text secret to a space, update it and delete secrets. Each
 * call takes one request message and an optional CallContext.
 */
using Galrobex.Platform.Secrecy.RpcSecretsService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.SecretsService")]
public interface ISecretsService
{
	Task<AddTextSecretToSpaceResponse> AddTextSecretToSpace( AddTextSecretToSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateTextSecretResponse> UpdateTextSecret( UpdateTextSecretRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteSecretsResponse> DeleteSecrets( DeleteSecretsRequest request, ProtoBuf.Grpc.CallContext context = default );
}
