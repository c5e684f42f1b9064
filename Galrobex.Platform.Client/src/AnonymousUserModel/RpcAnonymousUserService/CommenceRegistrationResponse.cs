/*
 * Replies to a registration start with instructions. Instructions is always written, while the
 * nullable confirmation code is not IsRequired and may be absent.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to the <see cref="CommenceRegistrationRequest"/>.
/// </summary>
[ProtoContract]
public class CommenceRegistrationResponse {
	public CommenceRegistrationResponse() { }
	
	/// <summary>
	/// Instructions going forward.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required string Instructions { get; set; }
	
	/// <summary>
	/// The short code that was generated and sent to the user.
	/// </summary>
	[ProtoMember(2)]
	public Guid? ConfirmationCodeForTesting { get; set; }
}
