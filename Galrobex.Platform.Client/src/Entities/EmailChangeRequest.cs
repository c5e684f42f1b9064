/*
 * Records a user's pending request to switch to a new email address. It holds the address as
 * entered and in a normalized form, a GUID confirmation code and the request date. Both address
 * setters cut to 254 characters, and the auto-assigned Id is 0 until the row is stored.
 * ConfirmationCode uses the same protobuf field number as ApplicationInvitation.ConfirmationCode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[EmailChangeRequest], which describes
/// a request to change a user email to a new value.
/// </summary>
[ProtoContract]
[TableName(Table)]
public class EmailChangeRequest : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[EmailChangeRequest]";
	
	[ProtoMember(24467)] public int Id { get; set; }
	[Required]
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	
	[MaxLength(NewEmailAddress_MaxLength)] // maximum allowed by RFC 3696
	[Required]
	[ProtoMember(173282661)]
	public required string NewEmailAddress 
	{
		get => NewEmailAddress_Field;
		set
		{
			if (value != null && value.Length > NewEmailAddress_MaxLength)
				NewEmailAddress_Field = value[..NewEmailAddress_MaxLength];
			else
				NewEmailAddress_Field = value;
		}
	}
	[ProtoIgnore] public const int NewEmailAddress_MaxLength = 254; // maximum allowed by RFC 3696
	[ProtoIgnore] private string NewEmailAddress_Field = default!;
	
	[MaxLength(NewEmailAddressNormalized_MaxLength)] // maximum allowed by RFC 3696
	[Required]
	[ProtoMember(178843456)]
	public required string NewEmailAddressNormalized 
	{
		get => NewEmailAddressNormalized_Field;
		set
		{
			// The setter stores whatever text it is given, cut to 254 characters, and does no
			// normalizing itself. The two address fields are truncated independently of each
			// other.
			if (value != null && value.Length > NewEmailAddressNormalized_MaxLength)
				NewEmailAddressNormalized_Field = value[..NewEmailAddressNormalized_MaxLength];
			else
				NewEmailAddressNormalized_Field = value;
		}
	}
	[ProtoIgnore] public const int NewEmailAddressNormalized_MaxLength = 254; // maximum allowed by RFC 3696
	[ProtoIgnore] private string NewEmailAddressNormalized_Field = default!;
	[Required]
	[ProtoMember(51036670)]
	public required Guid ConfirmationCode { get; set; }
	/// <summary>
	/// the requested date of this email change.
	/// </summary>
	[Required]
	[ProtoMember(200532333)]
	public required DateTime RequestedDate { get; set; }
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
