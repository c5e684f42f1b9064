/*
 * Gives a message's type name as a string for tool registration.
 */
namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

public interface IContractMessage
{
    string TypeName { get; }
}
