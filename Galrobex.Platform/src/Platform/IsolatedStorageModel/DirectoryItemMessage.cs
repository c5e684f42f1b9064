/*
 * A protobuf record for one entry in a directory listing, where Kind tells files from folders.
 * RelativePath also serves as the entity Id, and PhysicalPath is marked ProtoIgnore, so
 * serialization drops it.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel
{
    [ProtoContract]
    public class DirectoryItemMessage : IEntity<string>
    {
        [ProtoMember(1, IsRequired = true)]
        public required string RelativePath { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public required DirectoryItemKind Kind { get; set; }

        /// <summary>
        /// Gets or sets the UTC time that the file or directory was created.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public DateTime? CreationTimeUtc { get; set; }

        /// <summary>
        /// Gets or sets the UTC time that the file or directory was last accessed.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public DateTime? LastAccessTimeUtc { get; set; }

        [ProtoMember(5)]
        public DateTime? LastWriteTimeUtc { get; set; }

        /// <summary>
        /// Null for directories as the DirectoryInfo extension builds them; the Markdown and size
        /// helpers treat null as 0.
        /// </summary>
        [ProtoMember(6)]
        public long? SizeInBytes { get; set; }

        [ProtoIgnore]
        public string? PhysicalPath { get; set; }

        [ProtoIgnore]
        public string? Id { get => RelativePath; }
    }
}
