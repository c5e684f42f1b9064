/*
 * Builds a Markdown pipe table from a sequence of items: each column title pairs by position with
 * a selector that turns an item into that column's cell text, and titles and cells both go through
 * the general Markdown escaper.
 */
using System.Text;

namespace Galrobex.Platform.Text.Markdown;

public class MarkdownTableGenerator<T>
{
    private readonly string[] columnTitles;
    private readonly Func<T, string?>[] valueSelectors;

    public MarkdownTableGenerator(string[] columnTitles, params Func<T, string?>[] valueSelectors)
    {
        this.columnTitles = Calcium.AssertArg.IsNotNull(columnTitles);
        this.valueSelectors = Calcium.AssertArg.IsNotNull(valueSelectors);
        // Titles and selectors pair by index, so their counts must match.
        if (columnTitles.Length != valueSelectors.Length)
            throw new ArgumentException("The number of titles must match the number of value selectors.");
    }

    public string Generate(IEnumerable<T> items)
    {
        ArgumentNullException.ThrowIfNull(items);

        var stringBuilder = new StringBuilder();

        // First the column names
        stringBuilder.AppendLine(string.Join(" | ", columnTitles.Select(Escape)));

        // Then the seperator
        stringBuilder.Append(string.Join(" | ", columnTitles.Select(_ => "---")));

        // Then the rows
        foreach (var item in items)
        {
            // A null selector result becomes an empty cell, because Escape returns null for null.
            var row = string.Join(" | ", valueSelectors.Select(selector => Escape(selector(item)) ?? string.Empty));
            // Each row is preceded by a newline rather than followed by one, so the output has no
            // trailing line break; with no items it ends at the separator line.
            stringBuilder.AppendLine().Append(row);
        }

        return stringBuilder.ToString();
    }

    internal static string? Escape(string? value)
        => MarkdownEscaper.EscapeMarkdown(value);
}
