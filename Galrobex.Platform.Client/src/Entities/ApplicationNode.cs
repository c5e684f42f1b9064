/*
 * Records one server node row by its id and creation date. The key is set by the caller
 * (AutoIncrement = false), not numbered by the database, so HasUnsetPrimaryKey returns true when
 * the caller has not yet filled Id in.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[ApplicationNode], which 
/// identifies whether a specific server is a live node participating
/// in the galrobex.server application.
/// </summary>
[ProtoContract]
[TableName(ApplicationNode.Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
public class ApplicationNode : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[ApplicationNode]";
	
	[Required]
	[ProtoMember(24467)]
	public required int Id { get; set; }
	[Required]
	[ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
