/*
 * A protobuf message that lists a directory's entries with both its virtual and physical paths;
 * Items starts empty, so a new instance can be filled without a null check.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel
{
    [ProtoContract]
    public class DirectoryContents
    {
        [ProtoMember(1, IsRequired = true)]
        public string VirtualPath { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string PhysicalPath { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public IList<DirectoryItemMessage> Items { get; set; } = [];
    }
}
