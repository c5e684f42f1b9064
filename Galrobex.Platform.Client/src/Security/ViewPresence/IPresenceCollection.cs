using Calcium.InversionOfControl;
 
namespace Galrobex.Platform.Security.ViewPresence;

/// <summary>
/// Defines a access to a collection of presence evaluators.
/// </summary>
[DefaultType( typeof( PresenceCollection ), Singleton = true )]
public interface IPresenceCollection
{
	/// <summary>
	/// Gets the presence evaluators.
	/// </summary>
	IReadOnlyDictionary<Type, IPresenceEvaluator> GetEvaluators();
}
