/*
 * Maps one membership row placing a tool in a toolset. It holds the ToolId key, supplied by the
 * caller rather than generated, the int ToolsetId and the ToolProviderId. It also holds a ToolName
 * and a ToolNameLower, each capped at 256 chars. ToolNameLower is a result column included in
 * automatic selects and is the only text member not required at construction. Both name setters
 * cut oversize text, also during protobuf-net deserialization. HasUnsetPrimaryKey checks ToolId
 * alone.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// <para>Represents an entry in the <c>[Bpm.Tooling].[ToolInToolset]</c> table.</para>
/// </summary>
[PrimaryKey(nameof(ToolId), AutoIncrement = false)]
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolInToolset : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolInToolset]";

	/// <summary>
	/// Cap for ToolName, equal to the ToolNameLower cap and to the MaxLength(256) annotation.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int ToolName_MaxLength = 256;

	[global::ProtoBuf.ProtoIgnore]
	public const int ToolNameLower_MaxLength = 256;

	/// <summary>
	/// The <c>ToolId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(374778829)]
	public required long ToolId { get; set; }

	/// <summary>
	/// The <c>ToolName</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolName]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="ToolName_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(256), Required]
 	[global::ProtoBuf.ProtoMember(459090299)]
 	public required string ToolName
    {
        get => ToolName__nonTruncated;
        set
        {
            // Null and names of up to 256 chars are stored unchanged.
            if (value is not null && value.Length > ToolName_MaxLength)
            {
                // Example: a 300-char tool name keeps its first 256 chars.
                ToolName__nonTruncated = value[..ToolName_MaxLength];
            }
            else
            {
                ToolName__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string ToolName__nonTruncated;

	/// <summary>
	/// The <c>ToolNameLower</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolNameLower]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="ToolNameLower_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(256)]
 	[ResultColumn(IncludeInAutoSelect.Yes)]
 	[global::ProtoBuf.ProtoMember(34008490)]
 	public string ToolNameLower
    {
        get => ToolNameLower__nonTruncated;
        set
        {
            // Same rule as ToolName: only non-null values over 256 chars are cut.
            if (value is not null && value.Length > ToolNameLower_MaxLength)
            {
                // Example: 257 chars lose the last one.
                ToolNameLower__nonTruncated = value[..ToolNameLower_MaxLength];
            }
            else
            {
                ToolNameLower__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net so ToolNameLower is serialized once, through the property.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string ToolNameLower__nonTruncated;

	/// <summary>
	/// The <c>ToolsetId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolsetId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(307450929)]
	public required int ToolsetId { get; set; }

	/// <summary>
	/// The <c>ToolProviderId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolProviderId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(64673438)]
	public required long ToolProviderId { get; set; }

	/// <summary>
	/// Keyed on ToolId alone, so ToolsetId plays no part, and a row with ToolId 0 reports unset.
	/// </summary>
	public bool HasUnsetPrimaryKey() => ToolId == default;
}
