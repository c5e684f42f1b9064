namespace Galrobex.Platform.Security.PermissionsModel
{
	/// <summary>
	/// Specifies the roles offered by a space invitation.
	/// </summary>
	public enum InvitationSpaceRoleId : short
	{
		/// <summary>
		/// Invited to join as a participant.
		/// </summary>
		Participant = 8,

		/// <summary>
		/// Invited to join as an editor.
		/// </summary>
		Editor = 4,

		/// <summary>
		/// Invited to join as an administrator.
		/// </summary>
		Administrator = 2,

		/// <summary>
		/// Invited to join as an owner.
		/// </summary>
		Owner = 1
	}
}
