/*
 * Stores the before and after text of one string column for an audit entry, linked by
 * AuditRecordId, whose long type matches AuditRecord.Id. Neither value is length-limited or
 * truncated here. Every member besides Id is nullable, and a null value is omitted from the
 * protobuf message rather than sent empty.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Class representing rows of [Bpm].[AuditStringColumnChange], which represents
/// a change in a string field between two object revisions. AuditRecordId is the
/// foreign key of the <see cref="AuditRecord"/> that this change belongs to.
/// </summary>
[ProtoContract]
[TableName(Table)]
public class AuditStringColumnChange : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[AuditStringColumnChange]";
	
	[ProtoMember(24467)] public long Id { get; set; }
	[ProtoMember(22155461, IsRequired = false)]
	public string? OldValue { get; set; }
	[ProtoMember(126965998, IsRequired = false)]
	public string? NewValue { get; set; }
	[ProtoMember(487647094, IsRequired = false)]
	public long? AuditRecordId { get; set; }
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
