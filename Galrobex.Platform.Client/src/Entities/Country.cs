/*
 * Describes a country by name and by two- and three-letter codes, each held in a setter that
 * truncates to its column width (64, 2 and 3 characters). The auto-assigned Id stays 0 until the
 * row is stored, which HasUnsetPrimaryKey reports.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[Country], which 
/// describes a country by its various country code and spelling identifiers.
/// </summary>
[ProtoContract]
[TableName(Country.Table)]
public class Country : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[Country]";
	[ProtoMember(24467)] public int Id { get; set; }
	
	[MaxLength(CountryName_MaxLength)]
	[Required]
	[ProtoMember(475664048)]
	public required string? CountryName 
	{
		get => CountryName_Field;
		set
		{
			// Null is kept, though Required rejects it at validation. Names over 64 characters
			// lose their tail.
			if (value != null && value.Length > CountryName_MaxLength)
				CountryName_Field = value[..CountryName_MaxLength];
			else
				CountryName_Field = value;
		}
	}
	[ProtoIgnore] public const int CountryName_MaxLength = 64;
	[ProtoIgnore] private string? CountryName_Field;
	
	[MaxLength(TwoLetterCode_MaxLength)]
	[Required]
	[ProtoMember(311508940)]
	public required string TwoLetterCode 
	{
		get => TwoLetterCode_Field;
		set
		{
			// Only length is enforced, not content or case. A value like "USA" becomes "US", and a
			// one-character value is stored as given.
			if (value != null && value.Length > TwoLetterCode_MaxLength)
				TwoLetterCode_Field = value[..TwoLetterCode_MaxLength];
			else
				TwoLetterCode_Field = value;
		}
	}
	[ProtoIgnore] public const int TwoLetterCode_MaxLength = 2;
	[ProtoIgnore] private string TwoLetterCode_Field = default!;
	
	[MaxLength(ThreeLetterCode_MaxLength)]
	[Required]
	[ProtoMember(29752925)]
	public required string ThreeLetterCode 
	{
		get => ThreeLetterCode_Field;
		set
		{
			// Same rule at three characters: "ABCD" is stored as "ABC".
			if (value != null && value.Length > ThreeLetterCode_MaxLength)
				ThreeLetterCode_Field = value[..ThreeLetterCode_MaxLength];
			else
				ThreeLetterCode_Field = value;
		}
	}
	[ProtoIgnore] public const int ThreeLetterCode_MaxLength = 3;
	[ProtoIgnore] private string ThreeLetterCode_Field = default!;
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
