/*
 * Marks a storage directory as in use by an application instance, with both referenced by int ids.
 * The directory id is the declared primary key and the only member checked for the zero that means
 * unset.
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
	[PrimaryKey(nameof(StorageDirectoryId), AutoIncrement = false)]
	[ProtoContract]
	public class StorageDirectoryInUse : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[StorageDirectoryInUse]";

		public bool HasUnsetPrimaryKey() => this.StorageDirectoryId == (int)0;


		#region property StorageDirectoryId
		[ProtoMember(198926182)]
		[Required]
		public required int StorageDirectoryId { get; set; }
		#endregion

		#region property ApplicationInstanceId
		[ProtoMember(236215850)]
		[Required]
		public required int ApplicationInstanceId { get; set; }
		#endregion

		

	}
}
