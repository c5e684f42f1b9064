/*
 * Describes an event definition by an optional long Id and three required Guids, a public id and
 * two access keys. Id may be left zero after construction, and HasUnsetPrimaryKey reports that
 * zero as unset.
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
	public class EventDefinition : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[EventDefinition]";

		public bool HasUnsetPrimaryKey() => this.Id == (long)0;


		#region property Id
		[ProtoMember(24467)]
		public long Id { get; set; }
		#endregion

		#region property AccessKey1
		[ProtoMember(323481778)]
		[Required]
		public required Guid AccessKey1 { get; set; }
		#endregion

		#region property PublicId
		[ProtoMember(52109985)]
		[Required]
		public required Guid PublicId { get; set; }
		#endregion

		#region property AccessKey2
		/// <summary>
		/// This tag is one above AccessKey1's. Each tag must stay distinct and unchanged, or
		/// serialized data would read back into the wrong member.
		/// </summary>
		[ProtoMember(323481779)]
		[Required]
		public required Guid AccessKey2 { get; set; }
		#endregion

		

	}
}
