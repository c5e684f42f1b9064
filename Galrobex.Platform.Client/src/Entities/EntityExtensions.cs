/*
 * Converts workflow enums to the byte ids stored in the database. Roles must be a single flag,
 * fault categories are cast directly, and event types map through a fixed table.
 */
using System.Numerics;

namespace Galrobex.Platform.Entities;

public static class WorkflowRoleIdExtensions {
	/// <summary>
	/// Gets the database ID of the workflow role.
	/// </summary>
	/// <returns>The database ID of the workflow role.</returns>
	/// <exception cref="ArgumentException">Thrown if the workflow role is not a single role value (i.e. it is a combination of multiple roles).</exception>
	public static byte ToDatabaseId(this WorkflowRoleId roleId) {
		// Casting to byte first drops any higher bits. IsPow2 rejects 0 and combined flags, so 4
		// passes while 2|4 = 6 throws.
		if (!BitOperations.IsPow2((int) (byte) roleId)) throw new ArgumentException("The provided value is not a valid individual WorkflowRoleId value.", nameof(roleId));
		return (byte) roleId;
	}
}

public static class ActivityFaultCategoryIdExtensions {
	/// <summary>
	/// This is a plain cast with no check, so undefined values pass straight through.
	/// </summary>
	public static byte ToDatabaseId(this ActivityFaultCategoryId enumValue) => (byte) enumValue;
}

public static class EventTypeValueExtensions {
	public static byte ToIdValue(this EventTypeValue value) {
		// The explicit arms keep the ids independent of the enum numbering. A new member needs its
		// own arm, or it throws.
		return value switch {
			EventTypeValue.WorkflowLaunched => 1,
			EventTypeValue.ActivityAwaitingAcceptance => 2,
			EventTypeValue.ActivityAccepted => 3,
			EventTypeValue.ActivityAcceptanceCancelled => 4,
			EventTypeValue.Completed => 5,
			EventTypeValue.Cancelled => 6,
			EventTypeValue.Faulted => 7,
			_ => throw new ArgumentException("Unknown EventTypeValue: " + value.ToString())
		};
	}
}
