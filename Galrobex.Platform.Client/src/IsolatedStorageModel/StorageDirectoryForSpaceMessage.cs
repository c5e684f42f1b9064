/*
 * Empty protobuf contract type with no fields, used only as a marker message.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel;

[ProtoContract]
public class StorageDirectoryForSpaceMessage
{
}
