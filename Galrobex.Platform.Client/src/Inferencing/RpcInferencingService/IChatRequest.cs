/*
 * A request that sends a chat message to the inferencing service.
 */
namespace Galrobex.Platform.Inferencing.RpcInferencingService;

public interface IChatRequest
{
}
