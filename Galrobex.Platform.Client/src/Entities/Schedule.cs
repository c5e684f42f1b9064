/*
 * Describes a recurring schedule that starts a workflow definition. It holds a public id, enabled
 * and ended flags, the next due UTC time, a repetition count and optional limits on repetitions,
 * end time and start time. The daily, weekly, monthly, yearly and interval records refer back to
 * it through an int ScheduleId, the same type as Id here.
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
	[ProtoContract]
	public class Schedule : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Scheduling].[Schedule]";

		/// <summary>
		/// Id is not marked required, so a new schedule reports an unset key until a nonzero Id is
		/// set.
		/// </summary>
		public bool HasUnsetPrimaryKey() => this.Id == (int)0;


		#region property Id
		[ProtoMember(24467)]
		public int Id { get; set; }
		#endregion

		#region property PublicId
		[ProtoMember(52109985)]
		[Required]
		public required Guid PublicId { get; set; }
		#endregion

		#region property RepetitionsMax
		/// <summary>
		/// This member and the two other nullable DateTime members can be omitted; protobuf-net
		/// writes nothing for them when they are null.
		/// </summary>
		[ProtoMember(182613983)]
		public long? RepetitionsMax { get; set; }
		#endregion

		#region property RepeatUntilUtc
		[ProtoMember(81348636)]
		public DateTime? RepeatUntilUtc { get; set; }
		#endregion

		#region property Repetitions
		/// <summary>
		/// Repetitions is a long, the same type as RepetitionsMax, so the two compare without
		/// conversion.
		/// </summary>
		[ProtoMember(252429710)]
		[Required]
		public required long Repetitions { get; set; }
		#endregion

		#region property Enabled
		[ProtoMember(411249453)]
		[Required]
		public required bool Enabled { get; set; }
		#endregion

		#region property WFWorkflowDefinitionId
		[ProtoMember(523190648)]
		[Required]
		public required int WFWorkflowDefinitionId { get; set; }
		#endregion

		#region property NextDueUtcTime
		[ProtoMember(260062536)]
		[Required]
		public required DateTime NextDueUtcTime { get; set; }
		#endregion

		#region property HasEnded
		[ProtoMember(485766522)]
		[Required]
		public required bool HasEnded { get; set; }
		#endregion

		#region property BeginAfterUtc
		[ProtoMember(16030498)]
		public DateTime? BeginAfterUtc { get; set; }
		#endregion

		

	}
}
