/*
 * Represents one log table row as a mutable object that the table mapper and protobuf-net both
 * fill through its public properties. Six string columns have length limits held in public
 * constants. Each of those columns is stored in a private backing field, and its setter cuts
 * over-long input down to the limit. Because the protobuf members sit on the properties, values
 * arriving through deserialization pass through the same setters and are cut the same way.
 * HasUnsetPrimaryKey reports whether Id still holds 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public partial class LogEntry: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[LogEntry]";
	
	#nullable disable
	/// <summary>
	/// Public parameterless constructor with an empty body, so instances can be created without
	/// arguments. The nullable context is switched off around it so members left unset raise no
	/// warnings.
	/// </summary>
	public LogEntry()
	{
	}
	#nullable enable
	
	/// <summary>
	/// Column limits are public constants so callers can check lengths before assigning.
	/// ProtoIgnore keeps these constants and the backing fields out of the protobuf contract, which
	/// carries only the properties.
	/// </summary>
	[ProtoIgnore()]
	public const int LogLevel_MaxLength = 10;
	[ProtoIgnore()]
	private string LogLevel_Field = default!;
	[ProtoIgnore()]
	public const int Logger_MaxLength = 128;
	[ProtoIgnore()]
	private string Logger_Field = default!;
	[ProtoIgnore()]
	public const int Source_MaxLength = 50;
	[ProtoIgnore()]
	private string Source_Field = default!;
	[ProtoIgnore()]
	public const int Type_MaxLength = 50;
	[ProtoIgnore()]
	private string Type_Field = default!;
	[ProtoIgnore()]
	public const int ThreadId_MaxLength = 15;
	[ProtoIgnore()]
	private string ThreadId_Field = default!;
	[ProtoIgnore()]
	public const int UserName_MaxLength = 50;
	[ProtoIgnore()]
	private string UserName_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public int Id { get; set; }
	/// <summary>
	/// The C# required modifier forces object initializers to set EntryTime, but reflection-based
	/// creation through the parameterless constructor bypasses it.
	/// </summary>
	[Required()]
	[ProtoMember(226005003)]
	public required System.DateTime EntryTime { get; set; }
	/// <summary>
	/// May not exceed <see cref="LogEntry.LogLevel_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable restore
	[MaxLength(10)]
	[ProtoMember(217370590)]
	public string LogLevel
	{
		get
		{
			return LogLevel_Field;
		}
		set
		{
			// Null passes through unchanged. A longer string keeps only its first
			// LogLevel_MaxLength characters, so a 12-character value stores its first 10, and a
			// value of exactly 10 is kept whole. Length counts UTF-16 code units. The other
			// limited columns below follow the same rule with their own constants.
			if
			(
				value is not null
				&& value.Length > LogEntry.LogLevel_MaxLength
			)
				LogLevel_Field = value.Substring(0, LogEntry.LogLevel_MaxLength);
			else
				LogLevel_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="LogEntry.Logger_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable disable
	[MaxLength(128)]
	[ProtoMember(145503370)]
	public string Logger
	{
		get
		{
			return Logger_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > LogEntry.Logger_MaxLength
			)
				Logger_Field = value.Substring(0, LogEntry.Logger_MaxLength);
			else
				Logger_Field = value;
		}
	}
	/// <summary>
	/// Message and Stacktrace have no length limit and no backing field, so they are stored exactly
	/// as assigned.
	/// </summary>
	[ProtoMember(291414008)]
	public string? Message { get; set; }
	#nullable restore
	[ProtoMember(300379959)]
	public string? Stacktrace { get; set; }
	/// <summary>
	/// May not exceed <see cref="LogEntry.Source_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable disable
	[MaxLength(50)]
	[ProtoMember(346334997)]
	public string? Source
	{
		get
		{
			return Source_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > LogEntry.Source_MaxLength
			)
				Source_Field = value.Substring(0, LogEntry.Source_MaxLength);
			else
				Source_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="LogEntry.Type_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable restore
	[MaxLength(50)]
	[ProtoMember(23863282)]
	public string? Type
	{
		get
		{
			return Type_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > LogEntry.Type_MaxLength
			)
				Type_Field = value.Substring(0, LogEntry.Type_MaxLength);
			else
				Type_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="LogEntry.ThreadId_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable disable
	[MaxLength(15)]
	[ProtoMember(232135170)]
	public string? ThreadId
	{
		get
		{
			return ThreadId_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > LogEntry.ThreadId_MaxLength
			)
				ThreadId_Field = value.Substring(0, LogEntry.ThreadId_MaxLength);
			else
				ThreadId_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="LogEntry.UserName_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable restore
	[MaxLength(50)]
	[ProtoMember(102455856)]
	public string? UserName
	{
		get
		{
			return UserName_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > LogEntry.UserName_MaxLength
			)
				UserName_Field = value.Substring(0, LogEntry.UserName_MaxLength);
			else
				UserName_Field = value;
		}
	}
	#nullable enable
	
	/// <summary>
	/// Returns true only while Id is 0, the value a new instance starts with until a key is
	/// assigned.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
