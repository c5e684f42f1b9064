namespace Galrobex.Platform.Security.PermissionsModel
{
	/// <summary>
	/// Specifies system permission roles.
	/// </summary>
	public enum SystemRoleId : short
	{
		/// <summary>
		/// Platform owner.
		/// </summary>
		Owner = 1,

		/// <summary>
		/// Highest-access role.
		/// </summary>
		Administrator = 2,

		/// <summary>
		/// Intentionally-assigned role that represents back-end processes.
		/// </summary>
		System = 4,

		/// <summary>
		/// Role allocated to users that can alter entity relationships.
		/// </summary>
		ProductEngineer = 8,

		/// <summary>
		/// Role intended for users that out of platform and tenancy context.
		/// </summary>
		IntegrationPartner = 16
	}
}
