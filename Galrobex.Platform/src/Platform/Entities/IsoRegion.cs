namespace Galrobex.Platform.Entities;

/// <summary>
/// Defines a country region based on the ISO 3166 standard in a very basic way.
/// </summary>
public class IsoRegion
{
	/// <summary>
	/// Gets the name of the table in the database used to cache this information.
	/// </summary>
	public const string Table = "[Bpm].[IsoRegion]";

	/// <summary>
	/// Gets or sets the two-letter ISO 3166 country/region code.
	/// </summary>
	public string? TwoLetterNameUpper { get; set; }

	/// <summary>
	/// Gets or sets the name of the region in its native language.
	/// </summary>
	public required string Endonym { get; set; }

	/// <summary>
	/// Gets or sets the name of the region in English.
	/// </summary>
	public required string EnglishName { get; set; }
}
