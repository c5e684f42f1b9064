namespace Galrobex.Platform.Security.PermissionsModel
{
	/// <summary>
	/// Specifies the possible rule effects.
	/// </summary>
	public enum PermissionDecision : byte
	{
		/// <summary>
		/// Grant access.
		/// </summary>
		Allow = 1,

		/// <summary>
		/// Deny access.
		/// </summary>
		Deny = 2
	}

}
