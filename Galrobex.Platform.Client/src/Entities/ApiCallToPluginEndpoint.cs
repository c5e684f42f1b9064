/*
 * Maps an API call to the plugin endpoint it used. Each row is keyed by the caller-supplied
 * ApiCallId, so the row describes exactly one call.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ApiCallToPluginEndpoint [Bpm.Chat].[ApiCallToPluginEndpoint]
/// </summary>
[PrimaryKey("ApiCallId", AutoIncrement = false)]
[TableName("[Bpm.Chat].[ApiCallToPluginEndpoint]")]
[ProtoBuf.ProtoContract]
public class ApiCallToPluginEndpoint : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ApiCallToPluginEndpoint]";

	[ProtoBuf.ProtoMember(348756094)]
	[Required]
	public required long ApiCallId { get; set; }

	[ProtoBuf.ProtoMember(31945563)]
	[Required]
	public required int PluginEndpointId { get; set; }

	/// <summary>
	/// Only ApiCallId is checked. PluginEndpointId plays no part in deciding whether the key is
	/// set.
	/// </summary>
	public bool HasUnsetPrimaryKey() => ApiCallId == 0;
}
