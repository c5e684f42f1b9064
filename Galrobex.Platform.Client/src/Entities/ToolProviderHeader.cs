/*
 * Maps one header entry of a tool provider: the owning ToolProviderId, a HeaderKey capped at 100
 * chars and an int EncryptedDataId. The HeaderKey setter cuts oversize keys whether they are
 * assigned directly or filled in by protobuf-net. Id is optional, and it is what
 * HasUnsetPrimaryKey checks.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ToolProviderHeader]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolProviderHeader : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolProviderHeader]";

	/// <summary>
	/// Cap for HeaderKey, matching the MaxLength(100) annotation.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int HeaderKey_MaxLength = 100;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>ToolProviderId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolProviderId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(64673438)]
	public required long ToolProviderId { get; set; }

	/// <summary>
	/// The <c>HeaderKey</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[HeaderKey]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="HeaderKey_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(100), Required]
 	[global::ProtoBuf.ProtoMember(492070462)]
 	public required string HeaderKey
    {
        get => HeaderKey__nonTruncated;
        set
        {
            // Null and keys of up to 100 chars are stored unchanged.
            if (value is not null && value.Length > HeaderKey_MaxLength)
            {
                // Example: a 120-char key keeps its first 100 chars, so two keys that differ only
                // after char 100 end up equal.
                HeaderKey__nonTruncated = value[..HeaderKey_MaxLength];
            }
            else
            {
                HeaderKey__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net so HeaderKey is written once, through its property.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string HeaderKey__nonTruncated;

	/// <summary>
	/// The <c>EncryptedDataId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[EncryptedDataId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(32186425)]
	public required int EncryptedDataId { get; set; }

	/// <summary>
	/// True while Id is 0; ToolProviderId and EncryptedDataId are not checked.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
