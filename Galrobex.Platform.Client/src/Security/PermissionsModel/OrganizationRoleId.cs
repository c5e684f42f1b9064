namespace Galrobex.Platform.Security.PermissionsModel
{
	/// <summary>
	/// Specifies organization permission roles.
	/// </summary>
	public enum OrganizationRoleId : short
	{
		/// <summary>
		/// The owner of the organization.
		/// </summary>
		Owner = 1,

		/// <summary>
		/// The administrator of the organization, who has some level of access to all sections of the organziation (and possibly more).
		/// </summary>
		Administrator = 2,

		/// <summary>
		/// A participant of the organization, who has some level of access to certain aspects of the organziation.
		/// </summary>
		Participant = 4
	}
}
