/*
 * Maps one tool provider row. It holds a ProviderUrl capped at 2083 chars, a byte-array
 * ProviderUrlHash, a required Guid PublicId, a ProgrammingLanguageId, and creation and
 * last-registration dates. It also tracks failures through FailCount and an optional
 * LastFailedTime. Only ProviderUrl is cut by its setter. ProviderUrlHash is an auto-property, so
 * nothing in this class limits its length beyond the MaxLength(32) annotation. Id is optional, and
 * HasUnsetPrimaryKey checks it alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ToolProvider]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolProvider : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolProvider]";

	/// <summary>
	/// Cap for ProviderUrl, matching the MaxLength(2083) annotation.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int ProviderUrl_MaxLength = 2083;

	/// <summary>
	/// Byte limit for ProviderUrlHash. No setter uses it; it only matches the MaxLength(32)
	/// annotation on the array.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int ProviderUrlHash_MaxLength = 32;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>ProviderUrl</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ProviderUrl]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="ProviderUrl_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(2083), Required]
 	[global::ProtoBuf.ProtoMember(259012908)]
 	public required string ProviderUrl
    {
        get => ProviderUrl__nonTruncated;
        set
        {
            // Null and URLs of up to 2083 chars are stored unchanged.
            if (value is not null && value.Length > ProviderUrl_MaxLength)
            {
                // Example: a 2100-char URL keeps its first 2083 chars, so the stored URL differs
                // from the one supplied.
                ProviderUrl__nonTruncated = value[..ProviderUrl_MaxLength];
            }
            else
            {
                // Reached for null and for URLs within the cap.
                ProviderUrl__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net so ProviderUrl is serialized once, through the capping property.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string ProviderUrl__nonTruncated;

	/// <summary>
	/// The <c>CreationDate</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[CreationDate]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }

	/// <summary>
	/// The <c>FailCount</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[FailCount]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(138384957)]
	public required int FailCount { get; set; }

	/// <summary>
	/// The <c>LastFailedTime</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[LastFailedTime]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(86243288)]
	public DateTime ?  LastFailedTime { get; set; }

	/// <summary>
	/// The <c>PublicId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[PublicId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(52109985)]
	public required Guid PublicId { get; set; }

	/// <summary>
	/// The <c>ProviderUrlHash</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ProviderUrlHash]</c>.
	/// </summary>
 	[MaxLength(32), Required]
 	[global::ProtoBuf.ProtoMember(485720793)]
	public required byte[] ProviderUrlHash { get; set; }

	/// <summary>
	/// The <c>ProgrammingLanguageId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ProgrammingLanguageId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(396164219)]
	public required short ProgrammingLanguageId { get; set; }

	/// <summary>
	/// The <c>LastRegistrationDate</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[LastRegistrationDate]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(20804985)]
	public required DateTime LastRegistrationDate { get; set; }

	/// <summary>
	/// PublicId and ProviderUrl are not considered; a provider built with only its required members
	/// has Id 0 and reports true.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
