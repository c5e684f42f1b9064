namespace Galrobex.Platform.Security.PermissionsModel
{
	/// <summary>
	/// Specifies space permission roles.
	/// </summary>
	public enum SpaceRoleId : short
	{
		/// <summary>
		/// The owner of the space.
		/// </summary>
		Owner = 1,

		/// <summary>
		/// The administrator of the space, who has some level of access to all sections of the space (and possibly more).
		/// </summary>
		Administrator = 2,

		/// <summary>
		/// An editor of the space, who has some level of access to certain aspects of the space.
		/// </summary>
		Editor = 4,

		/// <summary>
		/// A participant of the space, who has some level of access to certain aspects of the space.
		/// </summary>
		Participant = 8,

		/// <summary>
		/// Special role for an AI agent who is a member of a space.
		/// </summary>
		AIAgent = 16,

		/// <summary>
		/// Special role for a system agent who is a member of a space.
		/// </summary>
		SystemAgent = 32,
	}
}
