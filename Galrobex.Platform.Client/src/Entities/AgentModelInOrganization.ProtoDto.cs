/*
 * Assigns a language model to an AI agent within an organization using three ids. AIAgentId is the
 * key, and the caller must set it.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("AIAgentId", AutoIncrement = false)]
	[TableName("[Bpm.Chat].[AgentModelInOrganization]")]
	[ProtoContract]
	public class AgentModelInOrganization: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Chat].[AgentModelInOrganization]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1B2A5B84)]
		public required int AIAgentId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x7219696)]
		public required int LanguageModelId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1FBBCDAA)]
		public required int OrganizationId { get; set; }
		/// <summary>
		/// An AIAgentId of 0 means unset, whatever the model and organization ids hold.
		/// </summary>
		public bool HasUnsetPrimaryKey() => AIAgentId == default;
	}
}
