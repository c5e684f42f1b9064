/*
 * Shortens text to at most a given number of characters, keeping either its start or its end; null
 * and short text pass through unchanged.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Text;

public class TextTool
{
    /// <summary>
    /// Returns a truncated text if the text is greater than the specified number of characters.
    /// Truncated from the right (end).
    /// </summary>
    [return: NotNullIfNotNull(nameof(text))]
    public static string? TruncateRightIfGreaterThan(string? text, uint characterCount)
    {
        if (text == null)
            return null;

        if (text.Length <= characterCount)
            return text;

        // The uint count is cast to int for the range; e.g. "abcdef" with 3 gives "abc".
        return text[..(int) characterCount];
    }

    /// <summary>
    /// Returns a truncated text if the text is greater than the specified number of characters.
    /// Truncated from the left (start).
    /// </summary>
    [return: NotNullIfNotNull(nameof(text))]
    public static string? TruncateLeftIfGreaterThan(string? text, uint characterCount)
    {
        if (text == null)
            return null;

        if (text.Length <= characterCount)
            return text;

        // Keeps the last characterCount characters; e.g. "abcdef" with 3 gives "def".
        return text[^(int) characterCount..];
    }
}
