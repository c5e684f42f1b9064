/*
 * Answers asynchronously whether a view model type may be shown; the container resolves it to one
 * shared ViewPresenceEvaluator.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Security.ViewPresence;

[DefaultType(typeof(ViewPresenceEvaluator), Singleton = true)]
interface IViewPresenceEvaluator
{
	Task<bool> IsViewAllowedAsync(Type viewModelType);
}
