/*
 * Header row of an audit entry: who (UserId) changed which row (RecordId) of which table
 * (TableName), and when. Per-column details live in AuditStringColumnChange rows that point back
 * to this row's long Id. That Id is zero until the row is stored, which HasUnsetPrimaryKey
 * reports.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Class representing rows of [Bpm].[AuditRecord]. This is a table containing information regarding when
/// a user made changes to a record of a specific table.
/// </summary>
[ProtoContract]
[TableName(Table)]
public class AuditRecord : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[AuditRecord]";
	
	[ProtoMember(24467)] public long Id { get; set; }
	/// <summary>
	/// Represents the user that authored the changes.
	/// </summary>
	[Required]
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	/// <summary>
	/// Represents the date that the changes were recorded.
	/// </summary>
	[Required]
	[ProtoMember(199443221)]
	public required DateTime EventDate { get; set; }
	
	[MaxLength(TableName_MaxLength)]
	[Required]
	[ProtoMember(327277866)]
	public required string TableName 
	{
		get => TableName_Field;
		set
	{
		// Table names longer than 64 characters keep only their first 64, so two names sharing
		// that prefix would be recorded identically.
		if (value != null && value.Length > TableName_MaxLength)
			TableName_Field = value[..TableName_MaxLength];
		else
			TableName_Field = value;
	}
}
[ProtoIgnore] public const int TableName_MaxLength = 64;
[ProtoIgnore] private string TableName_Field = default!;

	[Required]
	[ProtoMember(106758789)]
	public required int RecordId { get; set; }
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
