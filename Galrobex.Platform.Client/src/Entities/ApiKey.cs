/*
 * An API key row linking a long Id to an EncryptedDataId and a hash of up to 32 bytes. The hash
 * has no backing field or trimming, so Hash_MaxLength and the annotation are its only limit; an Id
 * of 0 means unset.
 */
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[global::ProtoBuf.ProtoContract()]
	public partial class ApiKey : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[ApiKey]";

		[global::ProtoBuf.ProtoIgnore]
		public const int Hash_MaxLength = 32;

		[global::ProtoBuf.ProtoMember(24467)]
		public long Id { get; set; } = default!;

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(32186425)]
		public required int EncryptedDataId { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(32)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(23482822)]
		public required byte[] Hash { get; set; }

		public bool HasUnsetPrimaryKey()
		{
			return Id == 0;
		}
	}
}
