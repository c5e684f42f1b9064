/*
 * Records one occurrence of an event definition, referenced by its long id, with a creation time
 * and a Processed flag. Id is optional at construction and counts as unset while it is zero. The
 * other three members must be supplied when the object is created.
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
	public class EventOccurrence : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[EventOccurrence]";

		public bool HasUnsetPrimaryKey() => this.Id == (long)0;


		#region property Id
		[ProtoMember(24467)]
		public long Id { get; set; }
		#endregion

		#region property EventDefinitionId
		[ProtoMember(70874674)]
		[Required]
		public required long EventDefinitionId { get; set; }
		#endregion

		#region property CreationDate
		[ProtoMember(370291947)]
		[Required]
		public required DateTime CreationDate { get; set; }
		#endregion

		#region property Processed
		[ProtoMember(147494137)]
		[Required]
		public required bool Processed { get; set; }
		#endregion

		

	}
}
