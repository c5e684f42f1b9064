/*
 * Gives a user a role in a space through an int user id, an int space id and a short role id.
 * UserId alone is the declared primary key and the only member checked for the zero that marks it
 * unset.
 */
#nullable enable

using System.ComponentModel.DataAnnotations;
using System.Data.Common;

using Galrobex.Shell;

using Calcium;
using ProtoBuf;
using System.Collections.Concurrent;


namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(UserId), AutoIncrement = false)]
	[ProtoContract]
	public class RoleForSpace : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Communication].[RoleForSpace]";

		public bool HasUnsetPrimaryKey() => this.UserId == (int)0;


		#region property UserId
		[ProtoMember(406809920)]
		[Required]
		public required int UserId { get; set; }
		#endregion

		#region property SpaceId
		[ProtoMember(8679597)]
		[Required]
		public required int SpaceId { get; set; }
		#endregion

		#region property SpaceRoleId
		[ProtoMember(346493012)]
		[Required]
		public required short SpaceRoleId { get; set; }
		#endregion

		

	}
}
