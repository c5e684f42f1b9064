/*
 * Turns a free-form name into a workspace name. Slugify reduces the input to ASCII letters, digits
 * and single dashes, and ToSpaceName fits that slug into a format string so the finished name
 * stays within a length limit. An input that slugifies to nothing gets a random fragment instead,
 * so such names are not repeatable.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Galrobex.Platform.SpaceModel;

internal class OrganizationIdentifier : IOrganizationIdentifier
{
    public required Guid PublicId { get; init; }
}

internal class SpaceNameGenerator
{
    /// <summary>
    /// Creates a space name from a free-form name. The result is slug-ified and
    /// then truncated so that the name portion (i.e. before substituting the
    /// formatString) never exceeds lengthMax characters.
    ///
    /// formatString must contain a single "{0}" placeholder, e.g. "{0}-space".
    /// </summary>
    public string ToSpaceName(string givenName, string formatString, int lengthMax)
    {
        if (string.IsNullOrWhiteSpace(givenName))
        {
            throw new ArgumentException("givenName must not be empty.", nameof(givenName));
        }

        if (string.IsNullOrWhiteSpace(formatString) || !formatString.Contains("{0}"))
        {
            throw new ArgumentException(
                "formatString must contain a single \"{0}\" placeholder.",
                nameof(formatString));
        }

        if (lengthMax < 1)
        {
            throw new ArgumentException("lengthMax must be positive.", nameof(lengthMax));
        }

        var slug = Slugify(givenName);

        // Budget: the final name is formatString with "{0}" replaced by the slug.
        // Whatever is left over after the format literals is what the slug gets.
        var formatLiteralLength = string.Format(formatString, "").Length;
        if (formatLiteralLength >= lengthMax)
        {
            throw new ArgumentException(
                $"Format literals ({formatLiteralLength} chars) leave no room for the slug (lengthMax={lengthMax}).",
                nameof(formatString));
        }

        var slugBudget = lengthMax - formatLiteralLength;

        if (slug.Length > slugBudget)
        {
            // Cutting can leave a trailing dash, which is trimmed: "Cafe-Team" cut to 5 is
            // "Cafe-", giving "Cafe" and the name "Cafe-space".
            slug = slug.Substring(0, slugBudget).TrimEnd('-');
        }

        // Eight hex characters of a new Guid, or fewer when the budget is smaller, keep the result
        // within lengthMax.
        if (slug.Length == 0)
        {
            // e.g. input was all punctuation / non-ASCII
            slug = Guid.NewGuid().ToString("n").Substring(0, System.Math.Min(8, slugBudget));
        }

        return string.Format(formatString, slug);
    }

    /// <summary>
    /// Strips diacritics and collapses any run of non-alphanumeric
    /// characters into a single dash.
    /// </summary>
    internal string Slugify(string input)
    {
        // Compatibility decomposition splits accented letters into a base letter plus combining
        // marks, which the loop below drops, so "é" becomes "e".
        var normalized = input.Normalize(NormalizationForm.FormKD);

        var sb = new StringBuilder();
        foreach (var c in normalized)
        {
            var category = CharUnicodeInfo.GetUnicodeCategory(c);
            if (category != UnicodeCategory.NonSpacingMark) // drops diacritics
            {
                sb.Append(c);
            }
        }

        var result = sb.ToString();
        // Anything outside ASCII letters and digits, including spaces and non-Latin letters,
        // becomes a dash. Runs then collapse and edge dashes are removed, so " Héllo, World "
        // yields "Hello-World".
        result = Regex.Replace(result, @"[^A-Za-z0-9]", "-");
        result = Regex.Replace(result, @"-+", "-").Trim('-');
        return result;
    }
}
