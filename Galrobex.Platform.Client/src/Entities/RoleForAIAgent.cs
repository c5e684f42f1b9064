/*
 * Maps a row assigning an agent role to an AI agent id and a user id. UserId is named as the key
 * with auto-increment off, so the caller supplies every value.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(UserId), AutoIncrement = false)]
[ProtoContract()]
public class RoleForAIAgent: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[RoleForAIAgent]";
	
	#nullable disable
	public RoleForAIAgent()
	{
	}
	#nullable enable
	

	/// <summary>
	/// Primary key.
	/// </summary>
	[Required()]
	#nullable disable
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	#nullable restore
	[Required()]
	[ProtoMember(455760772)]
	public required int AIAgentId { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(350478083)]
	public required short AgentRoleId { get; set; }
	#nullable enable
	
	/// <summary>
	/// True while UserId is 0, and AIAgentId is not checked.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			UserId is 0;
	}
	
	#nullable disable
}
