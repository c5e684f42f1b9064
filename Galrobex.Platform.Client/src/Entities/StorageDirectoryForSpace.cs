/*
 * Assigns a storage directory to a space and sets its read and write scopes, for web and for
 * transfer. Each scope member is a byte, the same type as the Id of the four scope lookup records,
 * so it holds 0 to 255. StorageDirectoryId is the declared key and the only member the unset check
 * reads.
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
	public class StorageDirectoryForSpace : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[StorageDirectoryForSpace]";

		public bool HasUnsetPrimaryKey() => this.StorageDirectoryId == (int)0;


		#region property StorageDirectoryId
		[ProtoMember(198926182)]
		[Required]
		public required int StorageDirectoryId { get; set; }
		#endregion

		#region property ReadScopeForWebId
		[ProtoMember(3645807)]
		[Required]
		public required byte ReadScopeForWebId { get; set; }
		#endregion

		#region property WriteScopeForWebId
		[ProtoMember(128505242)]
		[Required]
		public required byte WriteScopeForWebId { get; set; }
		#endregion

		#region property SpaceId
		/// <summary>
		/// SpaceId carries the same protobuf tag as SpaceId in RoleForSpace, which is allowed
		/// because a tag only has to be unique within one contract.
		/// </summary>
		[ProtoMember(8679597)]
		[Required]
		public required int SpaceId { get; set; }
		#endregion

		#region property ReadScopeForTransferId
		[ProtoMember(130915152)]
		[Required]
		public required byte ReadScopeForTransferId { get; set; }
		#endregion

		#region property WriteScopeForTransferId
		[ProtoMember(438318660)]
		[Required]
		public required byte WriteScopeForTransferId { get; set; }
		#endregion

		

	}
}
