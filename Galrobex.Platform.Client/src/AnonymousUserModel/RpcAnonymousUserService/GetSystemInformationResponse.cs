/*
 * Describes the system: its public id, creation date and the setup stages that remain before it
 * can be used.
 */
using Galrobex.Platform.SystemModel;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class GetSystemInformationResponse {
	public GetSystemInformationResponse() { }

	[ProtoMember(1, IsRequired = true)]
	public required Guid EntityPublicId { get; set; }

	/// <summary>
	/// This is not marked required, so an unset value stays at default(DateTime).
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public DateTime CreationDate { get; set; }

	/// <summary>
	/// Setup stages remaining before the system is ready to be used.
	/// </summary>
	[ProtoMember(3, IsRequired = true)]
	public required SetupStagesRemaining SetupStagesRemaining { get; set; }
}
