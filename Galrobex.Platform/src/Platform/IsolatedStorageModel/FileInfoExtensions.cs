/*
 * Converts a FileInfo into either a standalone FileInfoMessage or a File-kind
 * DirectoryItemMessage, with its path relative to a root. It also renders FileInfoMessage lists as
 * Markdown tables or a size total. FileInfoMessage is the protobuf record these methods build.
 * Like the other messages, it keeps the absolute path in a ProtoIgnore property and uses its
 * relative name as the entity Id.
 */
using System.Text;
using Galrobex.Platform.Text.Markdown;

namespace Galrobex.Platform.IsolatedStorageModel
{
    public static class FileInfoExtensions
    {
        public static FileInfoMessage ToFileInfoMessage(this FileInfo fileInfo, string rootDirectoryPath)
        {
            // Any timestamp equal to DateTime.MinValue becomes null, which the tables print as
            // N/A.
            DateTime? GetNullableDateTime(DateTime dateTime) =>
                dateTime == DateTime.MinValue ? null : dateTime;

            var fullName = Path.GetRelativePath(rootDirectoryPath, fileInfo.FullName);
            // Reading fileInfo.Length throws FileNotFoundException when the file does not exist,
            // so both converters need a file that is present.
            var result = new FileInfoMessage
            {
                FullName = fullName,
                SizeInBytes = fileInfo.Length,
                CreationTimeUtc = GetNullableDateTime(fileInfo.CreationTimeUtc),
                LastAccessTimeUtc = GetNullableDateTime(fileInfo.LastAccessTimeUtc),
                LastWriteTimeUtc = GetNullableDateTime(fileInfo.LastWriteTimeUtc),
                PhysicalPath = fileInfo.FullName
            };
            return result;
        }

        public static DirectoryItemMessage ToDirectoryItemMessage(this FileInfo fileInfo, string rootDirectoryPath)
        {
            DateTime? GetNullableDateTime(DateTime dateTime) =>
                dateTime == DateTime.MinValue ? null : dateTime;

            var fullName = Path.GetRelativePath(rootDirectoryPath, fileInfo.FullName);
            // Unlike ToFileInfoMessage, this does not copy LastAccessTimeUtc, so it stays null in
            // the item.
            var result = new DirectoryItemMessage
            {
                RelativePath = fullName,
                Kind = DirectoryItemKind.File,
                SizeInBytes = fileInfo.Length,
                CreationTimeUtc = GetNullableDateTime(fileInfo.CreationTimeUtc),
                LastWriteTimeUtc = GetNullableDateTime(fileInfo.LastWriteTimeUtc),
                PhysicalPath = fileInfo.FullName
            };
            return result;
        }

        public static string ToMarkdownTable(this IEnumerable<FileInfoMessage> files)
        {
            string FormatDate(DateTime? dateTime) =>
                dateTime?.ToString("yyyy-MM-ddTHH:mm:ssZ") ?? "N/A";

            var sb = new StringBuilder();

            // Add table headers
            sb.AppendLine("| Full Name | Size (Bytes) | Creation Time UTC | Last Write Time UTC |");
            sb.AppendLine("|-----------|--------------|-------------------|---------------------|");

            // Add rows for each file
            foreach (var file in files)
            {
                var escapedPath = MarkdownEscaper.EscapeForMarkdownTable(file.FullName);
                // A null size prints as 0.
                sb.AppendLine($"| {escapedPath} | {file.SizeInBytes ?? 0L} | {FormatDate(file.CreationTimeUtc)} | {FormatDate(file.LastWriteTimeUtc)} |");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sum over long is checked, so an overflowing total throws OverflowException; null sizes
        /// count as 0.
        /// </summary>
        public static long GetSizeInBytes(this IEnumerable<FileInfoMessage> files) =>
            files.Sum(file => file.SizeInBytes ?? 0L);
    }

    [ProtoBuf.ProtoContract]
    public class FileInfoMessage : Galrobex.Platform.EntityModel.DeliveryModel.IEntity<string>
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public required string FullName { get; set; }

        /// <summary>
        /// Tag 2 is not assigned, so the fields continue from 3.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long? SizeInBytes { get; set; }

        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public DateTime? CreationTimeUtc { get; set; }

        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public DateTime? LastAccessTimeUtc { get; set; }

        [ProtoBuf.ProtoMember(6, IsRequired = true)]
        public DateTime? LastWriteTimeUtc { get; set; }

        [ProtoBuf.ProtoIgnore]
        public string? PhysicalPath { get; set; }

        /// <summary>
        /// A read-only alias of FullName that serves as the entity key and is not serialized.
        /// </summary>
        [ProtoBuf.ProtoIgnore]
        public string? Id { get => FullName; }
    }
}
