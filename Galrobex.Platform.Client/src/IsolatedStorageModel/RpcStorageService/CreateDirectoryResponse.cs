/*
 * Empty protobuf response; it carries no fields back to the caller.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class CreateDirectoryResponse
{
}
