/*
 * Converts a DirectoryInfo into the two message shapes that describe folders, with paths relative
 * to a given root, and renders folder records as a Markdown table. Timestamps equal to
 * DateTime.MinValue become null, so they later print as N/A. The absolute path is kept only in
 * PhysicalPath, which protobuf ignores.
 */
using System.Text;
using Galrobex.Platform.Text.Markdown;

namespace Galrobex.Platform.IsolatedStorageModel
{
    public static class DirectoryInfoExtensions
    {
        public static DirectoryItemMessage ToDirectoryItemMessage(this DirectoryInfo directoryInfo, string rootDirectoryPath)
        {
            DateTime? GetNullableDateTime(DateTime dateTime) =>
                dateTime == DateTime.MinValue ? null : dateTime;

            // On Unix, root "/data/u1" and folder "/data/u1/docs/a" give "docs/a"; the root itself
            // gives ".", and a folder outside the root gives a path starting with "..".
            var fullName = Path.GetRelativePath(rootDirectoryPath, directoryInfo.FullName);
            // Kind is Directory, and SizeInBytes = default is null for long?, so directories add
            // nothing to size totals.
            var result = new DirectoryItemMessage
            {
                RelativePath = fullName,
                Kind = DirectoryItemKind.Directory,
                CreationTimeUtc = GetNullableDateTime(directoryInfo.CreationTimeUtc),
                LastAccessTimeUtc = GetNullableDateTime(directoryInfo.LastAccessTimeUtc),
                LastWriteTimeUtc = GetNullableDateTime(directoryInfo.LastWriteTimeUtc),
                SizeInBytes = default,
                PhysicalPath = directoryInfo.FullName
            };
            return result;
        }

        public static DirectoryInfoMessage ToDirectoryInfoMessage(this DirectoryInfo directoryInfo, string rootDirectoryPath)
        {
            DateTime? GetNullableDateTime(DateTime dateTime) =>
                dateTime == DateTime.MinValue ? null : dateTime;

            var fullName = Path.GetRelativePath(rootDirectoryPath, directoryInfo.FullName);
            // A shorter record that copies only the relative name, the creation time and the
            // physical path.
            var result = new DirectoryInfoMessage
            {
                FullName = fullName,
                CreationTimeUtc = GetNullableDateTime(directoryInfo.CreationTimeUtc),
                PhysicalPath = directoryInfo.FullName
            };
            return result;
        }

        public static string ToMarkdownTable(this IEnumerable<DirectoryInfoMessage> directories)
        {
            // The literal Z is appended without any time zone conversion, so the value must
            // already be UTC; null prints as N/A.
            string FormatDate(DateTime? dateTime) =>
                dateTime?.ToString("yyyy-MM-ddTHH:mm:ssZ") ?? "N/A";

            var sb = new StringBuilder();

            // Add table headers
            sb.AppendLine("| Full Name | Creation Time UTC |");
            sb.AppendLine("|-----------|-------------------|");

            // Add rows for each file, ordered by Full Name.
            foreach (var directory in directories.OrderBy(d => d.FullName, StringComparer.OrdinalIgnoreCase))
            {
                // Escaped because the raw path sits between the pipe separators of the table
                // cells.
                var escapedPath = MarkdownEscaper.EscapeForMarkdownTable(directory.FullName);
                sb.AppendLine($"| {escapedPath} | {FormatDate(directory.CreationTimeUtc)} |");
            }
            // Empty input still returns the two header lines.
            return sb.ToString();
        }
    }
}
