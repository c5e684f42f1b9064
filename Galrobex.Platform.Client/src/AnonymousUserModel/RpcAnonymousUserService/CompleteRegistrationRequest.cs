/*
 * Finishes self-registration with the email address, short code and locale choices for an
 * installation.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class CompleteRegistrationRequest {
	public CompleteRegistrationRequest() { }

	/// <summary>
	/// This is not marked required, so initializers may leave it null.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public string EmailAddress { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public string ShortCode { get; set; }

	/// <summary>
	/// The required keyword forces assignment in initializers, but null is still allowed.
	/// </summary>
	[ProtoMember(3, IsRequired = true)]
	public required byte? TimeZoneId { get; set; }

	[ProtoMember(4, IsRequired = true)]
	public required int? UILanguageId { get; set; }
	
	[ProtoMember(5, IsRequired = true)]
	public required Guid InstallationPublicId { get; set; }
}
