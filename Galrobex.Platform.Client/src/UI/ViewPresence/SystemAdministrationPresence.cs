/*
 * Shows the system administration view only when the decisions stored under this system's
 * identifier allow configuration read. The identifier comes from the configuration service, which
 * is resolved and queried again on every call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.Security.ViewPresence;
using Galrobex.Platform.SystemModel;

namespace Galrobex.Platform.UI.ViewPresence;

public class SystemAdministrationPresence
	: IPresenceEvaluator<SystemAdministrationVM>
{
	public async Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions)
	{
		// Resolved on each call rather than kept in a field. Because the method is async, a
		// failure here or in the await below faults the returned task.
		ISystemConfigurationService systemIdentifierService = Dependency.Resolve<ISystemConfigurationService>();
		ISystemIdentifier systemIdentifier = await systemIdentifierService.GetSystemIdentifierAsync();
		// All three checks must pass. A missing system entry, no decision for configuration read,
		// or any decision other than Allow gives false, so an empty dictionary hides the view.
		if (entityPermissions.TryGetValue(systemIdentifier.PublicId, out PermissionMessage? systemPermissions)
			&& systemPermissions.PermissionDecisions.TryGetValue(Permissions.System.Configuration.Read.PublicId, out PermissionDecision decision)
			&& decision == PermissionDecision.Allow)
		{
			return true;
		}
		return false;
	}

	public Type ViewModelType
	{
		get;
	} = typeof(SystemAdministrationVM);
}
