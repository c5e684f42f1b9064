/*
 * Shows the telemetry view when a shared SpacePresenceUtility finds the system telemetry read
 * permission granted in the per-entity decisions, returning the answer as an already completed
 * task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.Security.ViewPresence;

namespace Galrobex.Platform.UI.ViewPresence;

public class TelemetryPresence
	: IPresenceEvaluator<TelemetryVM>
{
	private readonly SpacePresenceUtility utility = new();
	public Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		try
		{
			return Task.FromResult(utility.IsPresent(entityPermissions, Permissions.System.Telemetry.Read.PublicId));
		}
		catch (Exception ex)
		{
			// A throw from the check becomes a faulted task, so callers meet it on await instead
			// of at the call itself.
			return Task.FromException<bool>(ex);
		}
	}
}
