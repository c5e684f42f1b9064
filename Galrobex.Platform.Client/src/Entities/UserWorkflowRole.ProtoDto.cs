/*
 * Grants a user a workflow role within one workflow definition. WorkflowRoleId is a byte, the same
 * type as WorkflowRole.Id.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm].[UserWorkflowRole]")]
	[ProtoContract]
	public class UserWorkflowRole: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[UserWorkflowRole]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1F2F4178)]
		public required int WFWorkflowDefinitionId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1E9E54CF)]
		public required byte WorkflowRoleId { get; set; }
		/// <summary>
		/// Only UserId is checked, so a record whose definition or role id is 0 still counts as
		/// keyed.
		/// </summary>
		public bool HasUnsetPrimaryKey() => UserId == default;
	}
}
