/*
 * Asks for an installation's public id, creation date and remaining setup stages.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class GetSystemInformationRequest {
	public GetSystemInformationRequest() { }
	
	/// <summary>
	/// Client ID of the client seeking system information.
	/// </summary>
	[Obsolete]
	[ProtoMember(1, IsRequired = true)]
	public required Guid? ClientId { get; set; }
	
	/// <summary>
	/// Must be assigned in every initializer, though null is accepted.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required Guid? InstallationPublicId { get; set; }
}
