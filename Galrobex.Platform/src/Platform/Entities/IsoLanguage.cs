namespace Galrobex.Platform.Entities;

/// <summary>
/// Defines a language based on the ISO 639-1 standard in a very basic way.
/// </summary>
public class IsoLanguage
{
	/// <summary>
	/// Gets the name of the table in the database used to cache this information.
	/// </summary>
	public const string Table = "[Bpm].[IsoLanguage]";

	/// <summary>
	/// Gets or sets the two-letter ISO 639-1 language code for the language.
	/// </summary>
	public string? TwoLetterNameLower { get; set; }

	/// <summary>
	/// Gets or sets the name of the language in the language that it is native to.
	/// </summary>
	public required string Endonym { get; set; }

	/// <summary>
	/// Gets or sets the name of the language in English.
	/// </summary>
	public required string EnglishName { get; set; }
}
