/*
 * A protobuf record for one directory, with FullName, its path relative to the storage root, also
 * serving as the entity Id. Tags 2 and 3 are unused, and PhysicalPath is ignored by protobuf, so
 * it is never serialized.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel
{
    [ProtoContract]
    public class DirectoryInfoMessage : IEntity<string>
    {
        [ProtoMember(1, IsRequired = true)]
        public required string FullName { get; set; }

        /// <summary>
        /// Gets or sets the UTC time that the file or directory was created.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public DateTime? CreationTimeUtc { get; set; }

        [ProtoIgnore]
        public string? PhysicalPath { get; set; }

        [ProtoIgnore]
        public string? Id { get => FullName; }
    }
}
