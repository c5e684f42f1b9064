/*
 * Escapes Markdown-significant characters with a backslash, either for general text or, with a
 * smaller set and newlines folded to spaces, for cells of a pipe table that callers delimit with
 * "| ".
 */
using System.Text;

namespace Galrobex.Platform.Text.Markdown;

public class MarkdownEscaper
{
    // Characters that must be escaped in markdown
    private static readonly HashSet<char> specialChars = new()
    {
        '\\', '`', '*', '_', '{', '}', '[', ']', '(', ')', '#', '+', '-', '!', '|', '>'
    };

    public static string EscapeMarkdown(string? text)
    {
        // Null and empty input are returned as given.
        if (string.IsNullOrEmpty(text))
            return text;

        var result = new StringBuilder();

        foreach (var c in text)
        {
            // E.g. "a*b" becomes "a\*b"; the backslash is itself in the set, so an existing escape
            // like "\*" becomes "\\\*".
            if (specialChars.Contains(c))
            {
                result.Append('\\');
            }

            result.Append(c);
        }

        return result.ToString();
    }

    // Characters we actually need to care about inside a GFM pipe table (intentionally minimal)
    private static readonly HashSet<char> tableSpecialChars = new() { '\\', '`', '*', '_', '[', ']', '|', '<', '>' };

    public static string EscapeForMarkdownTable(string? text)
    {
        // Unlike EscapeMarkdown, null yields an empty string, so a cell is never null.
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        // Normalize newlines to spaces so we don't create trailing backslashes and to keep table cells single-line
        text = text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');

        var sb = new StringBuilder(text.Length + 8);
        foreach (var ch in text)
        {
            // E.g. "a|b" becomes "a\|b", so the pipe stays inside the cell instead of starting a
            // new column.
            if (tableSpecialChars.Contains(ch))
                sb.Append('\\');

            sb.Append(ch);
        }

        // Prevent accidental escaping of the trailing pipe created by callers appending "| " after the cell.
        // If the cell ends with a backslash, append a space so the backslash doesn't escape the delimiter.
        if (sb.Length > 0 && sb[^1] == '\\')
            sb.Append(' ');

        return sb.ToString();
    }
}
