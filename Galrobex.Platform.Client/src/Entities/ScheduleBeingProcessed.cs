/*
 * Records a schedule run in progress: the schedule id as key, a workflow instance id, a start time
 * and a byte processing status id. Every member is required at construction, and the unset check
 * looks only at ScheduleId.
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
	public class ScheduleBeingProcessed : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[ScheduleBeingProcessed]";

		public bool HasUnsetPrimaryKey() => this.ScheduleId == (int)0;


		#region property ScheduleId
		[ProtoMember(241843599)]
		[Required]
		public required int ScheduleId { get; set; }
		#endregion

		#region property WFWorkflowInstanceId
		[ProtoMember(365591931)]
		[Required]
		public required int WFWorkflowInstanceId { get; set; }
		#endregion

		#region property StartTime
		[ProtoMember(186700800)]
		[Required]
		public required DateTime StartTime { get; set; }
		#endregion

		#region property ScheduleProcessingStatusId
		/// <summary>
		/// The status is a bare byte id with no range check, so any value from 0 to 255 is
		/// accepted.
		/// </summary>
		[ProtoMember(270207313)]
		[Required]
		public required byte ScheduleProcessingStatusId { get; set; }
		#endregion

		

	}
}
