/*
 * Supplies the external Guid that identifies a toolset during tool registration.
 */
namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

public interface IToolsetExternalIdProvider
{
    Guid ToolsetExternalId { get; }
}
