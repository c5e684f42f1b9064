/*
 * Links one event occurrence to one chat context by their long ids, and EventOccurrenceId is the
 * declared primary key. HasUnsetPrimaryKey looks only at EventOccurrenceId, so a record still
 * reports an unset key when ChatContextId is filled but the occurrence id is zero.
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
	[PrimaryKey(nameof(EventOccurrenceId), AutoIncrement = false)]
	[ProtoContract]
	public class ChatContextForEventOccurrence : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[ChatContextForEventOccurrence]";

		public bool HasUnsetPrimaryKey() => this.EventOccurrenceId == (long)0;


		#region property EventOccurrenceId
		[ProtoMember(128975669)]
		[Required]
		public required long EventOccurrenceId { get; set; }
		#endregion

		#region property ChatContextId
		[ProtoMember(310684638)]
		[Required]
		public required long ChatContextId { get; set; }
		#endregion

		

	}
}
