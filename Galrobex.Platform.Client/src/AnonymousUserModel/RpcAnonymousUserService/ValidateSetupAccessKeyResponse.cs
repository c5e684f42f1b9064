/*
 * Reports whether the submitted setup access key is valid. The flag is always written, even when
 * false.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to a client's <see cref="ValidateSetupAccessKeyRequest"/>.
/// </summary>
[ProtoContract]
public class ValidateSetupAccessKeyResponse {
	public ValidateSetupAccessKeyResponse() { }
	
	/// <summary>
	/// True if the access key is valid.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required bool Valid { get; set; }
}
