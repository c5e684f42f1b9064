/*
 * Builds a named category of permissions from a descriptor. It also answers, per role, which of
 * its permissions carry an explicit decision for that role. Each permission's role map comes from
 * its descriptor's Roles. The answer for a role is cached under a lock on its first query, so
 * later edits to Permissions are not seen for that role.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Security.PermissionsModel
{
	[DebuggerDisplay("{Name} {PublicId}")]
	public class PermissionCategory<TRole>
	{
		/// <summary>
		/// SetsRequiredMembers lets callers use this constructor without an object initializer,
		/// since it sets Name and PublicId itself; Guid.Parse throws on a malformed id string.
		/// </summary>
		[SetsRequiredMembers]
		public PermissionCategory(CategoryDescriptor<TRole> categoryDescriptor)
		{
			AssertArg.IsNotNull(categoryDescriptor, nameof(categoryDescriptor));

			Name = categoryDescriptor.Name;

			PublicId = Guid.Parse(categoryDescriptor.GuidStringId);

			foreach (PermissionDescriptor<TRole> descriptor in categoryDescriptor.Permissions)
			{
				Permissions.Add(new Permission<TRole>(descriptor.Roles)
				{
					DefaultAllowedValue = descriptor.DefaultAllowedValue,
					Description = descriptor.Description,
					Name = descriptor.Name,
					PublicId = Guid.Parse(descriptor.GuidStringId)
				});
			}
		}

		public required String Name { get; set; }

		public required Guid PublicId { get; set; }

		public List<Permission<TRole>> Permissions { get; set; } = [];

		public IEnumerable<(Permission<TRole> permission, PermissionDecision assignment)> GetAssignmentsForRole(TRole role)
		{
			lock (lookupLock)
			{
				if (lookup.TryGetValue(role, out HashSet<(Permission<TRole> permission, PermissionDecision assignment)>? cachedAssignments))
				{
					return cachedAssignments;
				}

				var assignments = new HashSet<(Permission<TRole> permission, PermissionDecision assignment)>();

				foreach (Permission<TRole> permission in Permissions)
				{
					// Roles with no entry in a permission's map are left out rather than given
					// DefaultAllowedValue.
					if (permission.Assignments.TryGetValue(role, out PermissionDecision assignment))
					{
						assignments.Add((permission, assignment));
					}
				}

				lookup[role] = assignments;

				return assignments;
			}
		}

		/// <summary>
		/// Maps each queried role to its computed set, and is read and written only inside
		/// lookupLock.
		/// </summary>
		private readonly Dictionary<TRole, HashSet<(Permission<TRole>, PermissionDecision)>> lookup = [];
		private readonly Object lookupLock = new();
	}
}
