/*
 * Shows the tasks view when a shared SpacePresenceUtility finds task read granted in the
 * per-entity permission decisions, returning the answer as an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.Security.ViewPresence;

namespace Galrobex.Platform.UI.ViewPresence;

public class TasksPresence
	: IPresenceEvaluator<TasksVM>
{
	private readonly SpacePresenceUtility utility = new();
	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.Space.Task.Read.PublicId));
		}
		catch (Exception ex)
		{
			// A throw from the check becomes a faulted task, so callers see it on await instead of
			// at the call itself.
			return Task.FromException<bool>(ex);
		}
	}
}
