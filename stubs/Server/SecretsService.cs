/*
 * Part of the server stand-in: the text secrets of a space. A member adds a secret under a token
 * the space does not use yet, renames or describes it anew (its value kept unless a new one
 * comes), and deletes secrets. Values stay on the server.
 */
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Secrecy.CollectionMessages;
using Galrobex.Platform.Secrecy.RpcSecretsService;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class SecretsService(Store store, Deliveries deliveries) : ISecretsService
{
	public Task<AddTextSecretToSpaceResponse> AddTextSecretToSpace(AddTextSecretToSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var space = store.SpaceOf(userId, request.SpacePublicId);
			CheckToken(space, request.Token, null);
			var secret = new SecretMessage
			{
				Id = Guid.NewGuid(),
				Token = request.Token,
				TokenLower = request.Token.ToLowerInvariant(),
				Description = request.Description,
				CreationDate = DateTime.UtcNow,
			};
			store.Items("SpaceSecrets", space.PublicId)[secret.Id] = secret;
			store.SecretValues[secret.Id] = request.SecretValue;
			deliveries.Changed(space.PublicId, [secret.Id], "SpaceSecrets");

			return Task.FromResult(new AddTextSecretToSpaceResponse { Secret = secret });
		}
	}

	public Task<UpdateTextSecretResponse> UpdateTextSecret(UpdateTextSecretRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, secret) = store.InSpaceOf<SecretMessage>(userId, "SpaceSecrets", request.SecretPublicId);
			CheckToken(space, request.Token, secret.Id);
			secret.Token = request.Token;
			secret.TokenLower = request.Token.ToLowerInvariant();
			secret.Description = request.Description;
			if (request.SecretValue != null)
				store.SecretValues[secret.Id] = request.SecretValue;
			deliveries.Changed(space.PublicId, [secret.Id], "SpaceSecrets");
		}

		return Task.FromResult(new UpdateTextSecretResponse());
	}

	public Task<DeleteSecretsResponse> DeleteSecrets(DeleteSecretsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var id in request.SecretIds)
			{
				var (space, _) = store.InSpaceOf<SecretMessage>(userId, "SpaceSecrets", id);
				store.Items("SpaceSecrets", space.PublicId).Remove(id);
				store.SecretValues.Remove(id);
				deliveries.Changed(space.PublicId, [id], "SpaceSecrets");
			}
		}

		return Task.FromResult(new DeleteSecretsResponse());
	}

	/// <summary>
	/// A token names one secret of the space, whatever its case; the client knows the refusal by
	/// its detail.
	/// </summary>
	void CheckToken(Space space, string token, Guid? secretId)
	{
		if (store.Items("SpaceSecrets", space.PublicId).Values.Cast<SecretMessage>().Any(s => s.Id != secretId && s.TokenLower == token.ToLowerInvariant()))
			throw Errors.AlreadyExists("the secret exists in the space");
	}
}
