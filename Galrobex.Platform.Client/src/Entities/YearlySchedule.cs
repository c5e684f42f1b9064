/*
 * Holds the yearly settings of a schedule: a required month and day, each a byte, and optional
 * time-of-day values with a time zone and in UTC, keyed by schedule id. DayOfMonth shares its
 * protobuf tag with MonthlySchedule, and the unset check reads only ScheduleId.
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
	public class YearlySchedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[YearlySchedule]";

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

		#region property TimeOfDayUtc
		[ProtoMember(66278597)]
		public DateTimeOffset? TimeOfDayUtc { get; set; }
		#endregion

		#region property MonthOfYear
		/// <summary>
		/// MonthOfYear and DayOfMonth are not checked against each other, so a pair such as month 2
		/// with day 31 is accepted as given.
		/// </summary>
		[ProtoMember(388364479)]
		[Required]
		public required byte MonthOfYear { get; set; }
		#endregion

		#region property DayOfMonth
		[ProtoMember(284568361)]
		[Required]
		public required byte DayOfMonth { get; set; }
		#endregion

		

	}
}
