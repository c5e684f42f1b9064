/*
 * Describes one permission for a role type: its id, name, description and default value, plus a
 * per-role decision. Decisions come from a boolean map.
 */
using System.Diagnostics;

namespace Galrobex.Platform.Security.PermissionsModel
{
	[DebuggerDisplay("{Name}: {Description} -{PublicId}")]
	public class Permission<TRole>
	{
		public Permission(IDictionary<TRole, Boolean> allowDictionary)
		{
			AssertArg.IsNotNull(allowDictionary, nameof(allowDictionary));

			foreach (KeyValuePair<TRole, Boolean> keyAndValue in allowDictionary)
			{
				// True becomes Allow and false becomes Deny, so every role in the input gets an
				// explicit decision.
				Assignments[keyAndValue.Key] = keyAndValue.Value ? PermissionDecision.Allow : PermissionDecision.Deny;
			}
		}

		public required Guid PublicId { get; set; }

		public required String Name { get; set; }

		public required String Description { get; set; }

		public required Boolean DefaultAllowedValue { get; set; }

		public IDictionary<TRole, PermissionDecision> Assignments { get; } = new Dictionary<TRole, PermissionDecision>();
	}
}
