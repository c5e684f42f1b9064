/*
 * Records that an event occurrence is being processed, keyed by the occurrence id and carrying a
 * start time and a workflow activity instance id. All three members are required at construction,
 * and the unset-key check reads only EventOccurrenceId.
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
	[PrimaryKey(nameof(EventOccurrenceId), AutoIncrement = false)]
	[ProtoContract]
	public class EventBeingProcessed : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[EventBeingProcessed]";

		public bool HasUnsetPrimaryKey() => this.EventOccurrenceId == (long)0;


		#region property EventOccurrenceId
		[ProtoMember(128975669)]
		[Required]
		public required long EventOccurrenceId { get; set; }
		#endregion

		#region property StartTime
		/// <summary>
		/// The DateTime is carried as given; this record neither sets nor checks its Kind.
		/// </summary>
		[ProtoMember(186700800)]
		[Required]
		public required DateTime StartTime { get; set; }
		#endregion

		#region property WFActivityInstanceId
		[ProtoMember(458011851)]
		[Required]
		public required int WFActivityInstanceId { get; set; }
		#endregion

		

	}
}
