/*
 * Asks to update an activity definition, which is named by its public Guid. Title, instructions
 * and tool states are each optional. A field left null is not written to the wire, so the request
 * carries only the parts being changed.
 */
using Calcium;
using Galrobex.Platform.Tooling.RpcMessages;
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
/// <summary>
/// Represents the parameters of a request to update an activity's instructions and/or tool enabled states.
/// </summary>
[ProtoContract]
public class UpdateActivityRequest {

	/// <summary>
	/// This parameterless constructor is what protobuf-net uses. It leaves the id as Guid.Empty
	/// until it is set.
	/// </summary>
	public UpdateActivityRequest() { }

	public UpdateActivityRequest(Guid wfActivityDefinitionPublicId) {
		// AssertArg.IsNotEmpty checks the id, so Guid.Empty is never accepted through this
		// constructor.
		this.WFActivityDefinitionPublicId = AssertArg.IsNotEmpty(wfActivityDefinitionPublicId);
	}

	[ProtoMember (1, IsRequired = true)]
	public Guid WFActivityDefinitionPublicId { get; set; }

	[ProtoMember (2, IsRequired = false)]
	public string? Title { get; set; }

	[ProtoMember (3, IsRequired = false)]
	public string? Instructions { get; set; }

	/// <summary>
	/// This list holds only the tool states that changed, not every tool. Null means no tool
	/// changes are sent.
	/// </summary>
	[ProtoMember (4, IsRequired = false)]
	public IList<ToolStateMessage>? ChangedSpaceToolStates { get; set; }

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
