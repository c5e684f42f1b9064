/*
 * Holds the interval of a schedule as a long tick count and is keyed by schedule id. Only
 * ScheduleId is read by the unset-key check.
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
	[PrimaryKey(nameof(ScheduleId), AutoIncrement = false)]
	[ProtoContract]
	public class IntervalSchedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[IntervalSchedule]";

		public bool HasUnsetPrimaryKey() => this.ScheduleId == (int)0;


		#region property ScheduleId
		[ProtoMember(241843599)]
		[Required]
		public required int ScheduleId { get; set; }
		#endregion

		#region property Ticks
		/// <summary>
		/// Ticks is a raw long; this type does not limit its range and does not reject zero or
		/// negative values.
		/// </summary>
		[ProtoMember(202401953)]
		[Required]
		public required long Ticks { get; set; }
		#endregion

		

	}
}
