/*
 * Reply to a model deletion request; it carries no fields.
 */
namespace Galrobex.Platform.ModelManagement.RpcModelService;

using ProtoBuf;

[ProtoContract]
public class DeleteModelsResponse
{
}
