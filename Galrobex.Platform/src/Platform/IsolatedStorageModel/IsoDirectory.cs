/*
 * A protobuf pair that links a directory's virtual path to its physical path; both paths must be
 * set when the object is created.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel
{
    [ProtoContract]
    public class IsoDirectory
    {
        [ProtoMember(1, IsRequired = true)]
        public required string VirtualPath { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public required string PhysicalPath { get; set; }
    }
}
