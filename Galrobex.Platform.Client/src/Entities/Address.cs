/*
 * An address row with a type id, street, city, state, postcode and country id, plus a Timestamp
 * read back as a result column. Unlike Account, it carries no PrimaryKey attribute and Id is not
 * required, so a new record starts with Id 0, which HasUnsetPrimaryKey reports as unset. Each
 * string's setter trims to its MaxLength constant: 128 for street, 64 for city and state, 32 for
 * postcode.
 */
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[global::ProtoBuf.ProtoContract()]
	public partial class Address : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[Address]";

		[global::ProtoBuf.ProtoIgnore]
		public const int StreetAddress_MaxLength = 128;

		[global::ProtoBuf.ProtoIgnore]
		private string StreetAddress_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int City_MaxLength = 64;

		[global::ProtoBuf.ProtoIgnore]
		private string City_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int State_MaxLength = 64;

		[global::ProtoBuf.ProtoIgnore]
		private string State_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int Postcode_MaxLength = 32;

		[global::ProtoBuf.ProtoIgnore]
		private string Postcode_Field = default!;

		/// <summary>
		/// Not required and defaults to 0, the value HasUnsetPrimaryKey treats as unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24467)]
		public int Id { get; set; } = default!;

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(275300405)]
		public required int AddressTypeId { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(445691806)]
		public required string StreetAddress
		{
			get => StreetAddress_Field;
			set
			{
				// A 150-character street keeps its first 128 characters; null is stored as given
				// even though the property is Required.
				if (value != null && value.Length > StreetAddress_MaxLength)
				{
					this.StreetAddress_Field = value.Substring(0, StreetAddress_MaxLength);
					return;
				}

				this.StreetAddress_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::ProtoBuf.ProtoMember(23341603)]
		public string City
		{
			get => City_Field;
			set
			{
				if (value != null && value.Length > City_MaxLength)
				{
					this.City_Field = value.Substring(0, City_MaxLength);
					return;
				}

				this.City_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::ProtoBuf.ProtoMember(201804476)]
		public string State
		{
			get => State_Field;
			set
			{
				if (value != null && value.Length > State_MaxLength)
				{
					this.State_Field = value.Substring(0, State_MaxLength);
					return;
				}

				this.State_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(32)]
		[global::ProtoBuf.ProtoMember(52843465)]
		public string Postcode
		{
			get => Postcode_Field;
			set
			{
				// Postcode has the tightest limit: a 40-character value keeps its first 32.
				if (value != null && value.Length > Postcode_MaxLength)
				{
					this.Postcode_Field = value.Substring(0, Postcode_MaxLength);
					return;
				}

				this.Postcode_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(447421696)]
		public required int CountryId { get; set; }

		/// <summary>
		/// Included in automatic selects and kept as the raw bytes read; nothing in this class
		/// compares or changes it.
		/// </summary>
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[global::ProtoBuf.ProtoMember(223638211)]
		public byte[] Timestamp { get; set; } = default!;

		public bool HasUnsetPrimaryKey()
		{
			return Id == 0;
		}
	}
}
