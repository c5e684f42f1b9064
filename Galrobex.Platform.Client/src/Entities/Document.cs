/*
 * Stores an uploaded file's name parts, raw bytes, creator and creation date in one row, with the
 * auto-assigned Id at 0 until insert. The three name strings are truncated independently
 * (extension 50, base name 255, full name 256). FileName is never rebuilt from the other two here,
 * so after truncation it may not equal their join.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[Document], which describes an
/// uploaded file.
/// </summary>
[ProtoContract]
[TableName(Table)]
public class Document : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[Document]";
	
	[ProtoMember(24467)] public int Id { get; set; }
	
	[MaxLength(FileExtensionLower_MaxLength)]
	[Required]
	[ProtoMember(326691611)]
	public required string FileExtensionLower 
	{
		get => FileExtensionLower_Field;
		set
		{
			// Only length is enforced; this setter does not lower-case the value.
			if (value != null && value.Length > FileExtensionLower_MaxLength)
				FileExtensionLower_Field = value[..FileExtensionLower_MaxLength];
			else
				FileExtensionLower_Field = value;
		}
	}
	[ProtoIgnore] public const int FileExtensionLower_MaxLength = 50;
	[ProtoIgnore] private string FileExtensionLower_Field = default!;
	
	[MaxLength(FileNameWithoutExtension_MaxLength)]
	[Required]
	[ProtoMember(502106070)]
	public required string FileNameWithoutExtension 
	{
		get => FileNameWithoutExtension_Field;
		set
		{
			if (value != null && value.Length > FileNameWithoutExtension_MaxLength)
				FileNameWithoutExtension_Field = value[..FileNameWithoutExtension_MaxLength];
			else
				FileNameWithoutExtension_Field = value;
		}
	}
	[ProtoIgnore] public const int FileNameWithoutExtension_MaxLength = 255;
	[ProtoIgnore] private string FileNameWithoutExtension_Field = default!;
	
	[MaxLength(FileName_MaxLength)]
	[Required]
	[ProtoMember(170271584)]
	public required string FileName 
	{
		get => FileName_Field;
		set
		{
			if (value != null && value.Length > FileName_MaxLength)
				FileName_Field = value[..FileName_MaxLength];
			else
				FileName_Field = value;
		}
	}
	[ProtoIgnore] public const int FileName_MaxLength = 256;
	[ProtoIgnore] private string FileName_Field = default!;
	/// <summary>
	/// Marked as a Calcium result column included in automatic selects. Unlike the other non-key
	/// members, it is nullable and not required.
	/// </summary>
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(223638211, IsRequired = false)]
	public byte[]? Timestamp { get; set; }
	[Required]
	[ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }
	/// <summary>
	/// The auto-property neither checks the length nor copies the array, so the instance holds the
	/// caller's array and later changes to it show through.
	/// </summary>
	[Required]
	[ProtoMember(393725248)]
	public required byte[] DocumentBytes { get; set; }
	[Required]
	[ProtoMember(303896258)]
	public required int CreatorUserId { get; set; }
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
