/*
 * Describes a storage directory by an optional int Id, a required NameGuid and a nullable
 * last-access time. When LastAccessed is null, protobuf-net writes nothing for it, so a reader
 * gets null back rather than a default date.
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
	public class StorageDirectory : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[StorageDirectory]";

		/// <summary>
		/// Id is not marked required, so a new directory reports an unset key until Id is nonzero.
		/// </summary>
		public bool HasUnsetPrimaryKey() => this.Id == (int)0;


		#region property Id
		[ProtoMember(24467)]
		public int Id { get; set; }
		#endregion

		#region property NameGuid
		[ProtoMember(61842674)]
		[Required]
		public required Guid NameGuid { get; set; }
		#endregion

		#region property LastAccessed
		[ProtoMember(286581621)]
		public DateTime? LastAccessed { get; set; }
		#endregion

		

	}
}
