/*
 * Names of the request headers that carry an operation's external id and API key.
 */
namespace Galrobex.Platform.OperationsModel.RpcOperationsService;

using ProtoBuf;

public class OperationHeaders
{
    public const string ExternalId = "external-id";
    public const string ApiKey = "ApiKey";
}
