/*
 * Stores one row linking an Id to a SystemConfigurationId; the caller assigns the Id because the
 * key is declared without auto-increment, and 0 means unset.
 */
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(Id), AutoIncrement = false)]
	[global::ProtoBuf.ProtoContract()]
	public partial class ActiveConfiguration : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[ActiveConfiguration]";

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(24467)]
		public required int Id { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(328920749)]
		public required int SystemConfigurationId { get; set; }

		public bool HasUnsetPrimaryKey()
		{
			return Id == 0;
		}
	}
}
