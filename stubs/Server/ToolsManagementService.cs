/*
 * Part of the server stand-in: the access keys of an organization's toolset, which a member
 * replaces one at a time.
 */
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Platform.Tooling.RpcToolsManagementService;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class ToolsManagementService(Store store, Deliveries deliveries) : IToolsManagementService
{
	public Task<RegenerateAccessKeyResponse> RegenerateAccessKey(RegenerateAccessKeyRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var organization = store.Organizations.Values.FirstOrDefault(o => store.Items("Toolsets", o.PublicId).ContainsKey(request.ToolsetExternalId))
				?? throw Errors.NotFound("The toolset does not exist.");
			store.OrganizationOf(userId, organization.PublicId);

			var toolset = (ToolsetMessage)store.Items("Toolsets", organization.PublicId)[request.ToolsetExternalId];
			var key = Guid.NewGuid();
			if (request.AccessKeyPosition == AccessKeyPosition.First)
				toolset.AccessKey1 = key;
			else
				toolset.AccessKey2 = key;

			deliveries.Changed(organization.PublicId, [toolset.ToolsetExternalId], "Toolsets");
			return Task.FromResult(new RegenerateAccessKeyResponse { ToolsetExternalId = toolset.ToolsetExternalId, AccessKey = key });
		}
	}
}
