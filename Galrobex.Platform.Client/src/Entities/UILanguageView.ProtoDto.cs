/*
 * Maps one row of [Bpm].[UILanguageView], describing an interface language by its id, two-letter
 * language and region codes, a support flag, and native and English names for the language and the
 * region. The class has no key attribute and no unset-key check. Each text property trims input to
 * its MaxLength constant. The region fields and Supported may be null, while the language fields
 * are required.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[TableName("[Bpm].[UILanguageView]")]
	[ProtoContract]
	public class UILanguageView
	{
		public const string Table = "[Bpm].[UILanguageView]";
		/// <summary>
		/// Both two-character limits shorten longer input instead of rejecting it: a three-letter
		/// value such as "eng" is stored as "en".
		/// </summary>
		[ProtoIgnore]
		public const int TwoLetterLanguageNameLower_MaxLength = 2;
		[ProtoIgnore]
		private string TwoLetterLanguageNameLower_Field = default!;
		[ProtoIgnore]
		public const int TwoLetterRegionNameUpper_MaxLength = 2;
		[ProtoIgnore]
		private string TwoLetterRegionNameUpper_Field = default!;
		[ProtoIgnore]
		public const int LanguageEndonym_MaxLength = 128;
		[ProtoIgnore]
		private string LanguageEndonym_Field = default!;
		[ProtoIgnore]
		public const int LanguageEnglishName_MaxLength = 128;
		[ProtoIgnore]
		private string LanguageEnglishName_Field = default!;
		[ProtoIgnore]
		public const int RegionEndonym_MaxLength = 128;
		[ProtoIgnore]
		private string RegionEndonym_Field = default!;
		[ProtoIgnore]
		public const int RegionEnglishName_MaxLength = 128;
		[ProtoIgnore]
		private string RegionEnglishName_Field = default!;
		/// <summary>
		/// This is an int, while UserRegistrationRequest.UILanguageId is a short, so values copied
		/// from here into that field must fit in a short.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1D4579E5)]
		public required int UILanguageId { get; set; }
		/// <summary>
		/// The setter only shortens the value and never changes its case, so the value must arrive
		/// already lowercased.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(2)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x65DF8CA)]
		public required string TwoLetterLanguageNameLower
		{
			get => TwoLetterLanguageNameLower_Field;
			set
			{
				if (value != null && value.Length > TwoLetterLanguageNameLower_MaxLength) {
					TwoLetterLanguageNameLower_Field = value.Substring(0, TwoLetterLanguageNameLower_MaxLength);
				} else {
					TwoLetterLanguageNameLower_Field = value;
				}
			}
		}
		/// <summary>
		/// May be null; a null value skips the length check and is stored as it is.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(2)]
		[ProtoMember(0x15F29F8B)]
		public string TwoLetterRegionNameUpper
		{
			get => TwoLetterRegionNameUpper_Field;
			set
			{
				if (value != null && value.Length > TwoLetterRegionNameUpper_MaxLength) {
					TwoLetterRegionNameUpper_Field = value.Substring(0, TwoLetterRegionNameUpper_MaxLength);
				} else {
					TwoLetterRegionNameUpper_Field = value;
				}
			}
		}
		/// <summary>
		/// A nullable bool, so it holds true, false or no value.
		/// </summary>
		[ProtoMember(0x8DD1E5B)]
		public bool? Supported { get; set; }
		/// <summary>
		/// Required, like LanguageEnglishName; both accept up to 128 characters and keep only the
		/// first 128 of anything longer.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1E3F7D02)]
		public required string LanguageEndonym
		{
			get => LanguageEndonym_Field;
			set
			{
				if (value != null && value.Length > LanguageEndonym_MaxLength) {
					LanguageEndonym_Field = value.Substring(0, LanguageEndonym_MaxLength);
				} else {
					LanguageEndonym_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1A76E910)]
		public required string LanguageEnglishName
		{
			get => LanguageEnglishName_Field;
			set
			{
				if (value != null && value.Length > LanguageEnglishName_MaxLength) {
					LanguageEnglishName_Field = value.Substring(0, LanguageEnglishName_MaxLength);
				} else {
					LanguageEnglishName_Field = value;
				}
			}
		}
		/// <summary>
		/// Optional, unlike the language names; a null value is stored without the length check.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[ProtoMember(0x404882A)]
		public string RegionEndonym
		{
			get => RegionEndonym_Field;
			set
			{
				if (value != null && value.Length > RegionEndonym_MaxLength) {
					RegionEndonym_Field = value.Substring(0, RegionEndonym_MaxLength);
				} else {
					RegionEndonym_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[ProtoMember(0x12B9C231)]
		public string RegionEnglishName
		{
			get => RegionEnglishName_Field;
			set
			{
				if (value != null && value.Length > RegionEnglishName_MaxLength) {
					RegionEnglishName_Field = value.Substring(0, RegionEnglishName_MaxLength);
				} else {
					RegionEnglishName_Field = value;
				}
			}
		}
	}
}
