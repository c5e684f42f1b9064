/*
 * Holds the weekly settings of a schedule: a required DaysOfWeek byte and optional time-of-day
 * values, one with a time zone and one in UTC, keyed by schedule id. The time members use the same
 * protobuf tags as in the daily, monthly and yearly records.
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
	public class WeeklySchedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[WeeklySchedule]";

		public bool HasUnsetPrimaryKey() => this.ScheduleId == (int)0;


		#region property ScheduleId
		[ProtoMember(241843599)]
		[Required]
		public required int ScheduleId { get; set; }
		#endregion

		#region property DaysOfWeek
		/// <summary>
		/// DaysOfWeek is a single byte holding one value from 0 to 255; this record neither checks
		/// nor interprets it.
		/// </summary>
		[ProtoMember(460081440)]
		[Required]
		public required byte DaysOfWeek { get; set; }
		#endregion

		#region property TimeOfDayWithTimeZone
		[ProtoMember(281325252)]
		public DateTimeOffset? TimeOfDayWithTimeZone { get; set; }
		#endregion

		#region property TimeOfDayUtc
		[ProtoMember(66278597)]
		public DateTimeOffset? TimeOfDayUtc { get; set; }
		#endregion

		

	}
}
