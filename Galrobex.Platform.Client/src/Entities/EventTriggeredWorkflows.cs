/*
 * Ties an event definition to a workflow definition, with an Enabled flag, a run counter and a
 * public Guid. EventDefinitionId is the declared primary key and the only member
 * HasUnsetPrimaryKey reads, so a zero there reports an unset key whatever the other members hold.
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
	[PrimaryKey(nameof(EventDefinitionId), AutoIncrement = false)]
	[ProtoContract]
	public class EventTriggeredWorkflows : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[EventTriggeredWorkflows]";

		public bool HasUnsetPrimaryKey() => this.EventDefinitionId == (long)0;


		#region property EventDefinitionId
		[ProtoMember(70874674)]
		[Required]
		public required long EventDefinitionId { get; set; }
		#endregion

		#region property WFWorkflowDefinitionId
		[ProtoMember(523190648)]
		[Required]
		public required int WFWorkflowDefinitionId { get; set; }
		#endregion

		#region property Enabled
		[ProtoMember(411249453)]
		[Required]
		public required bool Enabled { get; set; }
		#endregion

		#region property WorkflowRunCount
		/// <summary>
		/// The counter is a 32-bit int, so its largest value is 2,147,483,647.
		/// </summary>
		[ProtoMember(257804379)]
		[Required]
		public required int WorkflowRunCount { get; set; }
		#endregion

		#region property PublicId
		[ProtoMember(52109985)]
		[Required]
		public required Guid PublicId { get; set; }
		#endregion

		

	}
}
