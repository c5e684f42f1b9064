/*
 * Account is the stored record for one user, keyed by UserId, which the caller supplies because
 * the key is declared without auto-increment. Each bounded string property keeps its value in a
 * private backing field, and its setter trims the value to its MaxLength constant. Values set in
 * code or filled by protobuf-net therefore stay within the limit. HasUnsetPrimaryKey flags a
 * record whose UserId is still 0, and GetLocalTime turns the stored TimeZoneId into a local time
 * via TimeZoneIdUtility.
 */
using System;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(UserId), AutoIncrement = false)]
	[global::ProtoBuf.ProtoContract()]
	public partial class Account : IUnsetPrimaryKeyAware
    {
		/// <summary>
		/// Schema-qualified table name, passed to the TableName attribute above the class.
		/// </summary>
		public const string Table = "[Bpm].[Account]";

		/// <summary>
		/// Each _MaxLength constant repeats the number in its property's MaxLength annotation. The
		/// setter trims by the constant while validators read the annotation, so the two must
		/// change together.
		/// </summary>
		[global::ProtoBuf.ProtoIgnore]
		public const int PasswordHash_MaxLength = 128;

		/// <summary>
		/// Backing fields start null through default! and carry ProtoIgnore, so only the property,
		/// with its trimming setter, is serialized.
		/// </summary>
		[global::ProtoBuf.ProtoIgnore]
		private string PasswordHash_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int PasswordSalt_MaxLength = 128;

		[global::ProtoBuf.ProtoIgnore]
		private string PasswordSalt_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int EmailAddressNormalized_MaxLength = 254;

		[global::ProtoBuf.ProtoIgnore]
		private string EmailAddressNormalized_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int EmailAddress_MaxLength = 254;

		[global::ProtoBuf.ProtoIgnore]
		private string EmailAddress_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int GivenName_MaxLength = 64;

		[global::ProtoBuf.ProtoIgnore]
		private string GivenName_Field = default!;

		[global::ProtoBuf.ProtoIgnore]
		public const int Surname_MaxLength = 64;

		[global::ProtoBuf.ProtoIgnore]
		private string Surname_Field = default!;

		/// <summary>
		/// The two byte-array limits have no backing field and no trimming; the arrays are stored
		/// exactly as given.
		/// </summary>
		[global::ProtoBuf.ProtoIgnore]
		public const int LastLoginIPAddress_MaxLength = 16;

		[global::ProtoBuf.ProtoIgnore]
		public const int RegistrationIpAddress_MaxLength = 16;

		[global::ProtoBuf.ProtoIgnore]
		public const int Comment_MaxLength = 1024;

		[global::ProtoBuf.ProtoIgnore]
		private string Comment_Field = default!;

		/// <summary>
		/// Declared with AutoIncrement = false, so it must be set before the row is written; 0
		/// counts as unset.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(406809920)]
		public required int UserId { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(425202693)]
		public required string PasswordHash
		{
			get => PasswordHash_Field;
			set
			{
				// A 130-character hash keeps only its first 128 characters. Null passes through
				// untouched despite Required, and the early return stops the untrimmed value from
				// overwriting the trimmed one. Length and Substring count UTF-16 code units.
				if (value != null && value.Length > PasswordHash_MaxLength)
				{
					this.PasswordHash_Field = value.Substring(0, PasswordHash_MaxLength);
					return;
				}

				this.PasswordHash_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(425530189)]
		public required string PasswordSalt
		{
			get => PasswordSalt_Field;
			set
			{
				if (value != null && value.Length > PasswordSalt_MaxLength)
				{
					this.PasswordSalt_Field = value.Substring(0, PasswordSalt_MaxLength);
					return;
				}

				this.PasswordSalt_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(254)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(439626440)]
		public required string EmailAddressNormalized
		{
			get => EmailAddressNormalized_Field;
			set
			{
				if (value != null && value.Length > EmailAddressNormalized_MaxLength)
				{
					this.EmailAddressNormalized_Field = value.Substring(0, EmailAddressNormalized_MaxLength);
					return;
				}

				this.EmailAddressNormalized_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(138463909)]
		public required bool KeepLoggedIn { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(152492528)]
		public required global::System.DateTime LastLoginDate { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(280229531)]
		public required byte AccountStateId { get; set; }

		/// <summary>
		/// Marked as a result column included in automatic selects; with no trimming setter, the
		/// array is kept as read.
		/// </summary>
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[global::ProtoBuf.ProtoMember(223638211)]
		public byte[] Timestamp { get; set; } = default!;

		[global::System.ComponentModel.DataAnnotations.MaxLength(254)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(398183025)]
		public required string EmailAddress
		{
			get => EmailAddress_Field;
			set
			{
				if (value != null && value.Length > EmailAddress_MaxLength)
				{
					this.EmailAddress_Field = value.Substring(0, EmailAddress_MaxLength);
					return;
				}

				this.EmailAddress_Field = value;
			}
		}

		/// <summary>
		/// Not Required, so null is allowed and the setter leaves it unchanged.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::ProtoBuf.ProtoMember(26945880)]
		public string GivenName
		{
			get => GivenName_Field;
			set
			{
				if (value != null && value.Length > GivenName_MaxLength)
				{
					this.GivenName_Field = value.Substring(0, GivenName_MaxLength);
					return;
				}

				this.GivenName_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::ProtoBuf.ProtoMember(167850183)]
		public string Surname
		{
			get => Surname_Field;
			set
			{
				if (value != null && value.Length > Surname_MaxLength)
				{
					this.Surname_Field = value.Substring(0, Surname_MaxLength);
					return;
				}

				this.Surname_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(375761366)]
		public required short FailedPasswordAttemptCount { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(491092453)]
		public required short UILanguageId { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(307236492)]
		public required byte TimeZoneId { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(16)]
		[global::ProtoBuf.ProtoMember(152886329)]
		public byte[] LastLoginIPAddress { get; set; } = default!;

		[global::System.ComponentModel.DataAnnotations.MaxLength(16)]
		[global::ProtoBuf.ProtoMember(120612930)]
		public byte[] RegistrationIpAddress { get; set; } = default!;

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(370291947)]
		public required global::System.DateTime CreationDate { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(1024)]
		[global::ProtoBuf.ProtoMember(286887504)]
		public string Comment
		{
			get => Comment_Field;
			set
			{
				if (value != null && value.Length > Comment_MaxLength)
				{
					this.Comment_Field = value.Substring(0, Comment_MaxLength);
					return;
				}

				this.Comment_Field = value;
			}
		}

		public bool HasUnsetPrimaryKey()
		{
			return UserId == 0;
		}

		/// <summary>
		/// Passes TimeZoneId and the optional utcNow to TimeZoneIdUtility and returns its nullable
		/// result unchanged; when utcNow is omitted, null is passed on.
		/// </summary>
		public DateTime? GetLocalTime(DateTime? utcNow = null) => Galrobex.Platform.Localizability.TimeZoneIdUtility.GetLocalTime(this.TimeZoneId, utcNow);
	}
}
