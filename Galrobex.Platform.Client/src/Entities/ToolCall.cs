/*
 * Maps one tool call row. It holds the ToolMethodId that was called, required StartTime and
 * EndTime, a required byte ToolCallOutcomeId, an optional byte GrpcStatusCode and an optional
 * ErrorSummary. ErrorSummary is capped at 256 chars inside its setter. Because protobuf-net writes
 * and reads the property rather than its backing field, deserialized summaries are capped the same
 * way. Id is optional, and HasUnsetPrimaryKey reports true while it is 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ToolCall]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolCall : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolCall]";

	/// <summary>
	/// Cap used by the ErrorSummary setter; the MaxLength(256) annotation repeats it.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int ErrorSummary_MaxLength = 256;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>ToolMethodId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolMethodId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(90162515)]
	public required long ToolMethodId { get; set; }

	/// <summary>
	/// The <c>StartTime</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[StartTime]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(186700800)]
	public required DateTime StartTime { get; set; }

	/// <summary>
	/// The <c>GrpcStatusCode</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[GrpcStatusCode]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(89021368)]
	public byte ?  GrpcStatusCode { get; set; }

	/// <summary>
	/// The <c>EndTime</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[EndTime]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(413600308)]
	public required DateTime EndTime { get; set; }

	/// <summary>
	/// The <c>ErrorSummary</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ErrorSummary]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="ErrorSummary_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(256)]
 	[global::ProtoBuf.ProtoMember(396656182)]
 	public string ErrorSummary
    {
        get => ErrorSummary__nonTruncated;
        set
        {
            // Null is kept as null; summaries of up to 256 chars are stored whole.
            if (value is not null && value.Length > ErrorSummary_MaxLength)
            {
                // Example: a 1000-char error text keeps only its first 256 chars, so any detail
                // after that is lost.
                ErrorSummary__nonTruncated = value[..ErrorSummary_MaxLength];
            }
            else
            {
                // Reached for null and for any value of 256 chars or fewer.
                ErrorSummary__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Excluded from serialization so the summary is written only once, through the capped
    /// property.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string ErrorSummary__nonTruncated;

	/// <summary>
	/// The <c>ToolCallOutcomeId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolCallOutcomeId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(125215043)]
	public required byte ToolCallOutcomeId { get; set; }

	/// <summary>
	/// ToolMethodId and the outcome play no part; only an Id of 0 counts as unset.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
