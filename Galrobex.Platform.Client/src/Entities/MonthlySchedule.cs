/*
 * Holds the monthly settings of a schedule: a required DayOfMonth byte and two optional
 * time-of-day values, one with a time zone and one in UTC. Unlike DailySchedule, both times are
 * nullable here, so a monthly record can exist without either time set.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;

using Galrobex.Shell;

using Calcium;
using ProtoBuf;
using System.Collections.Concurrent;


namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(ScheduleId), AutoIncrement = false)]
	[ProtoContract]
	public class MonthlySchedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[MonthlySchedule]";

		public bool HasUnsetPrimaryKey() => this.ScheduleId == (int)0;


		#region property ScheduleId
		[ProtoMember(241843599)]
		[Required]
		public required int ScheduleId { get; set; }
		#endregion

		#region property TimeOfDayWithTimeZone
		[ProtoMember(281325252)]
		public DateTimeOffset? TimeOfDayWithTimeZone { get; set; }
		#endregion

		#region property DayOfMonth
		/// <summary>
		/// DayOfMonth has no range check, so any byte value from 0 to 255 is accepted.
		/// </summary>
		[ProtoMember(284568361)]
		[Required]
		public required byte DayOfMonth { get; set; }
		#endregion

		#region property TimeOfDayUtc
		[ProtoMember(66278597)]
		public DateTimeOffset? TimeOfDayUtc { get; set; }
		#endregion

		

	}
}
