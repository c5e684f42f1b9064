/*
 * Gives a user a role on a schedule through a user id, a schedule id and a short role id. The
 * declared primary key is UserId alone, and HasUnsetPrimaryKey checks only UserId. The schedule
 * and role ids take no part in either.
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
	public class RoleForSchedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[RoleForSchedule]";

		public bool HasUnsetPrimaryKey() => this.UserId == (int)0;


		#region property UserId
		[ProtoMember(406809920)]
		[Required]
		public required int UserId { get; set; }
		#endregion

		#region property ScheduleId
		[ProtoMember(241843599)]
		[Required]
		public required int ScheduleId { get; set; }
		#endregion

		#region property ScheduleRoleId
		[ProtoMember(481791398)]
		[Required]
		public required short ScheduleRoleId { get; set; }
		#endregion

		

	}
}
