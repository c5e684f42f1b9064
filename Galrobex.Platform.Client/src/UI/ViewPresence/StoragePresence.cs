/*
 * Shows the storage view when a shared SpacePresenceUtility finds storage read granted in the
 * per-entity permission decisions, returning the answer as an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.Security.ViewPresence;

namespace Galrobex.Platform.UI.ViewPresence;

public class StoragePresence
	: IPresenceEvaluator<StorageVM>
{
	private readonly SpacePresenceUtility utility = new();
	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Storage.Read.PublicId));
		}
		catch (Exception ex)
		{
			// A throw from the check becomes a faulted task, so callers see it when awaiting
			// rather than as a synchronous throw from IsPresentAsync.
			return Task.FromException<bool>(ex);
		}
	}
}
