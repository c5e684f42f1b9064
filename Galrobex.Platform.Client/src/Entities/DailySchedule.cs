/*
 * Holds the daily time settings of a schedule and is keyed by the schedule id it extends. It has
 * two required DateTimeOffset members, one with a time zone and one in UTC. Nothing here derives
 * one from the other, so the caller must set each.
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
	public class DailySchedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[DailySchedule]";

		/// <summary>
		/// A ScheduleId of 0 reports an unset key.
		/// </summary>
		public bool HasUnsetPrimaryKey() => this.ScheduleId == (int)0;


		#region property ScheduleId
		[ProtoMember(241843599)]
		[Required]
		public required int ScheduleId { get; set; }
		#endregion

		#region property TimeOfDayWithTimeZone
		[ProtoMember(281325252)]
		[Required]
		public required DateTimeOffset TimeOfDayWithTimeZone { get; set; }
		#endregion

		#region property TimeOfDayUtc
		[ProtoMember(66278597)]
		[Required]
		public required DateTimeOffset TimeOfDayUtc { get; set; }
		#endregion

		

	}
}
