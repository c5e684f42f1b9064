/*
 * Holds a pending user registration: the request date, a confirmation Guid, the username, the
 * password hash and salt, the given name and surname, the email address in plain and normalized
 * form, the interface language and the installation it belongs to. Every text property goes
 * through a setter that cuts it to its own MaxLength constant, so oversized input is shortened
 * silently instead of rejected. The lowercase username is a PetaPoco result column that the
 * database fills and that is never written back.
 */
using System;
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[TableName("[Bpm].[UserRegistrationRequest]")]
	[ProtoContract]
	public class UserRegistrationRequest: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[UserRegistrationRequest]";
		/// <summary>
		/// The limits are plain constants marked ProtoIgnore, so they never travel on the wire.
		/// Callers can compare a value against them before assigning it to see whether it would be
		/// cut.
		/// </summary>
		[ProtoIgnore]
		public const int UsernameLower_MaxLength = 128;
		[ProtoIgnore]
		private string UsernameLower_Field = default!;
		[ProtoIgnore]
		public const int EmailAddressNormalized_MaxLength = 254;
		[ProtoIgnore]
		private string EmailAddressNormalized_Field = default!;
		[ProtoIgnore]
		public const int Username_MaxLength = 128;
		[ProtoIgnore]
		private string Username_Field = default!;
		[ProtoIgnore]
		public const int PasswordHash_MaxLength = 128;
		[ProtoIgnore]
		private string PasswordHash_Field = default!;
		[ProtoIgnore]
		public const int PasswordSalt_MaxLength = 128;
		[ProtoIgnore]
		private string PasswordSalt_Field = default!;
		[ProtoIgnore]
		public const int GivenName_MaxLength = 64;
		[ProtoIgnore]
		private string GivenName_Field = default!;
		[ProtoIgnore]
		public const int Surname_MaxLength = 64;
		[ProtoIgnore]
		private string Surname_Field = default!;
		[ProtoIgnore]
		public const int EmailAddress_MaxLength = 254;
		[ProtoIgnore]
		private string EmailAddress_Field = default!;
		/// <summary>
		/// Not required, so a new request may leave Id at 0 until it is stored; HasUnsetPrimaryKey
		/// then returns true.
		/// </summary>
		[ProtoMember(0x5F93)]
		public int Id { get; set; }
		/// <summary>
		/// Only read on select; whatever is assigned here is not sent on insert or update.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[ProtoMember(0xA814FB)]
		public string UsernameLower
		{
			get => UsernameLower_Field;
			set
			{
				if (value != null && value.Length > UsernameLower_MaxLength) {
					UsernameLower_Field = value.Substring(0, UsernameLower_MaxLength);
				} else {
					UsernameLower_Field = value;
				}
			}
		}
		/// <summary>
		/// Unlike UsernameLower, this is written to the database; a 300-character value keeps its
		/// first 254 characters.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(254)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1A342AC8)]
		public required string EmailAddressNormalized
		{
			get => EmailAddressNormalized_Field;
			set
			{
				if (value != null && value.Length > EmailAddressNormalized_MaxLength) {
					EmailAddressNormalized_Field = value.Substring(0, EmailAddressNormalized_MaxLength);
				} else {
					EmailAddressNormalized_Field = value;
				}
			}
		}
		/// <summary>
		/// The required keyword forces object initializers to set this value, which a DateTime
		/// would otherwise leave at its default without notice.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0xBF3E16D)]
		public required global::System.DateTime RequestedDate { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x30AC1FE)]
		public required global::System.Guid ConfirmationCode { get; set; }
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x629E610)]
		public required string Username
		{
			get => Username_Field;
			set
			{
				if (value != null && value.Length > Username_MaxLength) {
					Username_Field = value.Substring(0, Username_MaxLength);
				} else {
					Username_Field = value;
				}
			}
		}
		/// <summary>
		/// Truncation applies here too: a hash string longer than 128 characters would be stored
		/// cut short, so the hash's text form has to fit within the limit.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x19581405)]
		public required string PasswordHash
		{
			get => PasswordHash_Field;
			set
			{
				if (value != null && value.Length > PasswordHash_MaxLength) {
					PasswordHash_Field = value.Substring(0, PasswordHash_MaxLength);
				} else {
					PasswordHash_Field = value;
				}
			}
		}
		/// <summary>
		/// Cut at 128 characters like PasswordHash, and kept as text beside the hash.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x195D134D)]
		public required string PasswordSalt
		{
			get => PasswordSalt_Field;
			set
			{
				if (value != null && value.Length > PasswordSalt_MaxLength) {
					PasswordSalt_Field = value.Substring(0, PasswordSalt_MaxLength);
				} else {
					PasswordSalt_Field = value;
				}
			}
		}
		/// <summary>
		/// This is a short, while UILanguageView.UILanguageId is an int.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1D4579E5)]
		public required short UILanguageId { get; set; }
		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x19B2958)]
		public required string GivenName
		{
			get => GivenName_Field;
			set
			{
				if (value != null && value.Length > GivenName_MaxLength) {
					GivenName_Field = value.Substring(0, GivenName_MaxLength);
				} else {
					GivenName_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0xA0130C7)]
		public required string Surname
		{
			get => Surname_Field;
			set
			{
				if (value != null && value.Length > Surname_MaxLength) {
					Surname_Field = value.Substring(0, Surname_MaxLength);
				} else {
					Surname_Field = value;
				}
			}
		}
		/// <summary>
		/// The 254 limit matches EmailAddressNormalized, so both forms of one address are cut at
		/// the same length.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(254)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x17BBCA71)]
		public required string EmailAddress
		{
			get => EmailAddress_Field;
			set
			{
				if (value != null && value.Length > EmailAddress_MaxLength) {
					EmailAddress_Field = value.Substring(0, EmailAddress_MaxLength);
				} else {
					EmailAddress_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1328F07D)]
		public required global::System.Guid InstallationPublicId { get; set; }
		/// <summary>
		/// Only Id decides the result; every other field may be set while this still returns true.
		/// </summary>
		public bool HasUnsetPrimaryKey() => Id == default;
	}
}
