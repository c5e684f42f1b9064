/*
 * Empty reply to the platform connection string request; it carries no fields.
 */
namespace Galrobex.Platform.DevelopmentModel.RpcDevelopmentService;

[ProtoContract]
public class SetPlatformDatabaseConnectionStringResponse {
	public SetPlatformDatabaseConnectionStringResponse() {
	}
}
