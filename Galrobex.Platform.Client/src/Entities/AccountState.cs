/*
 * A lookup row pairing a byte Id with a Literal that its setter trims to 32 characters. The caller
 * sets the Id, since the key is not auto-incremented, and an Id of 0 makes HasUnsetPrimaryKey
 * return true.
 */
using Galrobex.Platform.Entities;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.Security.PermissionsModel;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(Id), AutoIncrement = false)]
	[global::ProtoBuf.ProtoContract()]
	public partial class AccountState : IUnsetPrimaryKeyAware
    {
		public const string Table = "[Bpm].[AccountState]";

		[global::ProtoBuf.ProtoIgnore]
		public const int Literal_MaxLength = 32;

		[global::ProtoBuf.ProtoIgnore]
		private string Literal_Field = default!;

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(24467)]
		public required byte Id { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(32)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(55820447)]
		public required string Literal
		{
			get => Literal_Field;
			set
			{
				// A 40-character literal keeps its first 32 characters; null is stored as given.
				if (value != null && value.Length > Literal_MaxLength)
				{
					this.Literal_Field = value.Substring(0, Literal_MaxLength);
					return;
				}

				this.Literal_Field = value;
			}
		}

		public bool HasUnsetPrimaryKey()
		{
			return Id == 0;
		}
	}
}
