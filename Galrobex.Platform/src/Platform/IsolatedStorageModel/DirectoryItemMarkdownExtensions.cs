/*
 * Splits one mixed DirectoryItemMessage listing into separate Markdown tables per kind, and totals
 * file sizes. Each table method filters by Kind, sorts by RelativePath ignoring case, escapes the
 * path and writes one row per item after a fixed header. An empty input, or one with no items of
 * the wanted kind, gives only the header lines.
 */
using System.Linq;
using System.Text;
using Galrobex.Platform.Text.Markdown;

namespace Galrobex.Platform.IsolatedStorageModel
{
    public static class DirectoryItemMarkdownExtensions
    {
        public static string ToDirectoriesMarkdownTable(this IEnumerable<DirectoryItemMessage> items)
        {
            // A null timestamp, such as a MinValue time already mapped to null, prints as N/A.
            string FormatDate(DateTime? dateTime) =>
                dateTime?.ToString("yyyy-MM-ddTHH:mm:ssZ") ?? "N/A";

            var sb = new StringBuilder();

            // Add table headers
            sb.AppendLine("| Full Name | Creation Time UTC |");
            sb.AppendLine("|-----------|-------------------|");

            // Add rows for each file, ordered by Full Name.
            foreach (var directory in items.Where(i => i.Kind is DirectoryItemKind.Directory).OrderBy(i => i.RelativePath, StringComparer.OrdinalIgnoreCase))
            {
                var escapedPath = MarkdownEscaper.EscapeForMarkdownTable(directory.RelativePath);
                sb.AppendLine($"| {escapedPath} | {FormatDate(directory.CreationTimeUtc)} |");
            }
            return sb.ToString();
        }

        public static string ToFilesMarkdownTable(this IEnumerable<DirectoryItemMessage> items)
        {
            // Same formatting as the directories table: the literal Z without conversion, and N/A
            // for null.
            string FormatDate(DateTime? dateTime) =>
                dateTime?.ToString("yyyy-MM-ddTHH:mm:ssZ") ?? "N/A";

            var sb = new StringBuilder();

            // Add table headers
            sb.AppendLine("| Full Name | Size (Bytes) | Creation Time UTC | Last Write Time UTC |");
            sb.AppendLine("|-----------|--------------|-------------------|---------------------|");

            // Add rows for each file, ordered by Full Name.
            foreach (var file in items.Where(i => i.Kind is DirectoryItemKind.File).OrderBy(i => i.RelativePath, StringComparer.OrdinalIgnoreCase))
            {
                var escapedPath = MarkdownEscaper.EscapeForMarkdownTable(file.RelativePath);
                // A file with no recorded size shows 0 instead of an empty cell.
                var size = file.SizeInBytes ?? 0L;
                sb.AppendLine($"| {escapedPath} | {size} | {FormatDate(file.CreationTimeUtc)} | {FormatDate(file.LastWriteTimeUtc)} |");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Counts only File items and treats a missing size as 0: files of 10 and 32 bytes plus any
        /// number of folders give 42. Sum over long is checked, so a total above long.MaxValue
        /// throws OverflowException.
        /// </summary>
        public static long GetSizeInBytes(this IEnumerable<DirectoryItemMessage> items) =>
            items.Where(item => item.Kind is DirectoryItemKind.File).Sum(item => item.SizeInBytes ?? 0L);
    }
}
