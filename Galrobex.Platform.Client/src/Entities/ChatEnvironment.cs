/*
 * Defines an environment as a plugin set plus a public Guid. The long Id stays zero until a key
 * exists, which HasUnsetPrimaryKey reports.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatEnvironment [Bpm.Chat].[ChatEnvironment]
/// </summary>
[TableName("[Bpm.Chat].[ChatEnvironment]")]
[ProtoBuf.ProtoContract]
public class ChatEnvironment : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatEnvironment]";

	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[ProtoBuf.ProtoMember(154001686)]
	[Required]
	public required int PluginSetId { get; set; }

	[ProtoBuf.ProtoMember(52109985)]
	[Required]
	public required Guid PublicId { get; set; }

	public bool HasUnsetPrimaryKey() => Id == 0;
}
