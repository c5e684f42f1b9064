/*
 * Submits a setup access key to be checked. The key is always written, even as Guid.Empty.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to validate a setup access key.
/// </summary>
[ProtoContract]
public class ValidateSetupAccessKeyRequest {
	public ValidateSetupAccessKeyRequest() { }
	
	/// <summary>
	/// Setup access key.  This is a public ID from the installation.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required Guid AccessKey { get; set; }
}
