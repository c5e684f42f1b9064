/*
 * Reports asynchronously whether views of one view model type are present, given permission
 * messages keyed by entity Guid.
 */
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;

namespace Galrobex.Platform.Security.ViewPresence;

public interface IPresenceEvaluator
{
	Type ViewModelType { get; }
	Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions);
}
