/*
 * Joins the Markdown of several items, with a blank line between each pair.
 */
using System.Text;
using Calcium;

namespace Galrobex.Platform.Text.Markdown;

public static class MarkdownExtensions
{
    public static string? ToMarkdown(this IEnumerable<IMarkdownConvertible> items)
    {
        AssertArg.IsNotNull(items);

        StringBuilder? sb = null;
        foreach (var item in items)
        {
            // The builder is created lazily, so an empty sequence returns null rather than an
            // empty string.
            if (sb is not null)
                sb.AppendLine();
            else
                sb = new();

            sb.AppendLine(item.ToMarkdown());
        }

        return sb?.ToString();
    }
}
