/*
 * Part of the server stand-in: the administration of the system by its owner. The owner keeps
 * the system settings (the required ones and the others the stand-in defines), which every owner's
 * "SystemSettings" then shows; looking for a user carries nothing either way, so the owner gets an
 * empty answer.
 */
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SystemModel.RpcSystemAdministrationService;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class SystemAdministrationService(Store store, Deliveries deliveries) : ISystemAdministrationService
{
	public Task<SearchForUserResponse> SearchForUser(SearchForUserRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			CheckOwner(userId);
		}

		return Task.FromResult(new SearchForUserResponse());
	}

	public Task<SaveSettingsResponse> SaveSettings(SaveSettingsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			CheckOwner(userId);
			var known = store.SystemSettings().Select(s => s.SettingDefinition.PublicId).ToHashSet();
			if (request.SettingValues.Keys.Any(id => !known.Contains(id)))
				throw Errors.NotFound("There is no such setting.");

			foreach (var (settingId, value) in request.SettingValues)
				store.SettingValues[settingId] = value;
			deliveries.Resend(store.Users.Where(u => u.IsSystemOwner).Select(u => u.PublicId), "SystemSettings");
		}

		return Task.FromResult(new SaveSettingsResponse());
	}

	void CheckOwner(Guid userId)
	{
		if (!store.Users.Any(u => u.PublicId == userId && u.IsSystemOwner))
			throw Errors.PermissionDenied();
	}
}
