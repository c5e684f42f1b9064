/*
 * One row of optional JSON handed to an agent. It is identified by a long Id that stays zero until
 * a key is assigned.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatContext [Bpm.Chat].[ChatContext]
/// </summary>
[TableName("[Bpm.Chat].[ChatContext]")]
[ProtoBuf.ProtoContract]
public class ChatContext : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatContext]";


	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[ProtoBuf.ProtoMember(81477199)]
	public string? JsonProvidedToAgent { get; set; }

	public bool HasUnsetPrimaryKey() => Id == 0;
}
