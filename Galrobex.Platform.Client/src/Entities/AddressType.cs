/*
 * A named address type: an Id that stays 0 until assigned, which HasUnsetPrimaryKey reports as
 * unset, and a TypeName whose setter trims it to 64 characters.
 */
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[global::ProtoBuf.ProtoContract()]
	public partial class AddressType : IUnsetPrimaryKeyAware
	{        
		public const string Table = "[Bpm].[AddressType]";

		[global::ProtoBuf.ProtoIgnore]
		public const int TypeName_MaxLength = 64;

		[global::ProtoBuf.ProtoIgnore]
		private string TypeName_Field = default!;

		[global::ProtoBuf.ProtoMember(24467)]
        public int Id { get; set; } = default!;

        [global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(229486110)]
		public required string TypeName
		{
			get => TypeName_Field;
			set
			{
				// A 70-character name keeps its first 64; null passes through unchanged.
				if (value != null && value.Length > TypeName_MaxLength)
				{
					this.TypeName_Field = value.Substring(0, TypeName_MaxLength);
					return;
				}

				this.TypeName_Field = value;
			}
		}

		public bool HasUnsetPrimaryKey()
		{
			return Id == 0;
		}
	}
}
