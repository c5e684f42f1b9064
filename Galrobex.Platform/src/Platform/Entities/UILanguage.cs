/*
 * Holds one language the user interface may offer, with its codes, display names and support flag,
 * and renders the codes as a culture string.
 */
namespace Galrobex.Platform.Entities;

/// <summary>
/// Defines a language that may be supported by the user-interface.
/// </summary>
public class UILanguage
{
	/// <summary>
	/// Gets the name of the table in the database used to cache this information.
	/// </summary>
	public const string Table = "[Bpm].[UILanguage]";

	/// <summary>
	/// Gets or sets the unique id of this entry. This is generated from the <seealso cref="TwoLetterLanguageNameLower"/> and the <seealso cref="TwoLetterRegionNameUpper"/>.
	/// </summary>
	public int Id { get; set; }

	/// <summary>
	/// Gets or sets whether the system supports the language.
	/// </summary>
	public bool? Supported { get; set; } = null;

	/// <summary>
	/// Gets or sets the two-letter ISO 639-1 language code for the language.
	/// </summary>
	public required string TwoLetterLanguageNameLower { get; set; }

	/// <summary>
	/// Gets or sets the two-letter ISO 3166 country/region code.
	/// </summary>
	public string? TwoLetterRegionNameUpper { get; set; }

	/// <summary>
	/// Gets or sets the name of the language in the language that it is native to.
	/// </summary>
	public string? Endonym { get; set; }

	/// <summary>
	/// Gets or sets the name of the language in English.
	/// </summary>
	public string? EnglishName { get; set; }

	/// <summary>
	/// Gets the culture string, made of the language code and, when present, the region code.
	/// </summary>
	public string ToCultureString()
	{
		// A null, empty or whitespace region counts as absent, so only the language code is
		// returned, for example "fr".
		if (string.IsNullOrWhiteSpace(this.TwoLetterRegionNameUpper))
		{
			return this.TwoLetterLanguageNameLower;
		}

		// The codes are joined with a hyphen using whatever casing they hold, so "fr" and "CA"
		// give "fr-CA"; nothing here changes their case.
		return $"{this.TwoLetterLanguageNameLower}-{this.TwoLetterRegionNameUpper}";
	}
}
