/*
 * Carries a connection string for the platform database over protobuf.
 */
namespace Galrobex.Platform.DevelopmentModel.RpcDevelopmentService;

/// <summary>
/// A request to set the connection string for the platform database.
/// This is not the database instance specific connection string.
/// This is to control the connection to 'platform...database' within the given database instance.
/// </summary>
[ProtoContract]
public class SetPlatformDatabaseConnectionStringRequest {
	/// <summary>
	/// Used by protobuf-net when deserializing; it leaves ConnectionString null until the field is
	/// read.
	/// </summary>
	public SetPlatformDatabaseConnectionStringRequest() {
	}

	public SetPlatformDatabaseConnectionStringRequest(string connectionString) {
		// Rejects null, empty or whitespace input, but stores the value untrimmed.
		ConnectionString = AssertArg.IsNotNullOrWhiteSpace(connectionString, nameof(connectionString));
	}
	
	/// <summary>
	/// The connection string for the platform database.
	/// </summary>
	[ProtoMember(1)]
	public string ConnectionString { get; set; }
}
