/*
 * Holds one pending invitation row and carries it over protobuf. Every string property goes
 * through a setter that cuts the value to its declared maximum. Because protobuf deserialization
 * also writes through those setters, values from object initializers and from the wire both fit
 * the column. The Table and _MaxLength constants give queries and validation one shared source for
 * the limits. HasUnsetPrimaryKey lets persistence code tell a new row from a stored one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[ApplicationInvitation], which 
/// describes a user that has been invited to the application that
/// hasn't yet confirmed their account via the confirmation email.
/// </summary>
[ProtoContract]
[TableName(ApplicationInvitation.Table)]
public class ApplicationInvitation : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[ApplicationInvitation]";
	
	[ProtoMember(24467)] public int Id { get; set; }

	[MaxLength(EmailAddress_MaxLength)] // maximum allowed by RFC 3696
	[Required]
	[ProtoMember(398183025)]
	public required string EmailAddress 
	{
		get => EmailAddress_Field;
		set
		{
			// Null passes through untouched. Anything longer keeps only its first 254 characters,
			// so a 300-character address is stored as characters 0–253, and the MaxLength check
			// can never fail for this property.
			if (value != null && value.Length > EmailAddress_MaxLength)
				EmailAddress_Field = value[..EmailAddress_MaxLength];
			else
				EmailAddress_Field = value;
		}
	}
	[ProtoIgnore] public const int EmailAddress_MaxLength = 254; // maximum allowed by RFC 3696
	/// <summary>
	/// The ProtoIgnore mark means the value is serialized once, through the property, and not a
	/// second time as a field.
	/// </summary>
	[ProtoIgnore] private string EmailAddress_Field = default!;
	
	[MaxLength(EmailAddressNormalized_MaxLength)] // maximum allowed by RFC 3696
	[Required]
	[ProtoMember(439626440)]
	public required string EmailAddressNormalized 
	{
		get => EmailAddressNormalized_Field;
		set
		{
			if (value != null && value.Length > EmailAddressNormalized_MaxLength)
				EmailAddressNormalized_Field = value[..EmailAddressNormalized_MaxLength];
			else
				EmailAddressNormalized_Field = value;
		}
	}
	[ProtoIgnore] public const int EmailAddressNormalized_MaxLength = 254; // maximum allowed by RFC 3696
	[ProtoIgnore] private string EmailAddressNormalized_Field = default!;
	/// <summary>
	/// RequiredAttribute only rejects null, so value-type members like this DateTime always pass
	/// it, and a default value is not caught by validation.
	/// </summary>
	[Required]
	[ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }
	[Required]
	[ProtoMember(51036670)]
	public required Guid ConfirmationCode { get; set; }
	
	[MaxLength(1024)]
	[ProtoMember(357802718, IsRequired = false)]
	public string? InvitationMessage 
	{
		get => InvitationMessage_Field;
		set
	{
		// Same truncation as the email setters, at 1024 characters. Unlike those, null is a legal
		// stored value, and with IsRequired = false it is left out of the protobuf message.
		if (value != null && value.Length > InvitationMessage_MaxLength)
			InvitationMessage_Field = value[..InvitationMessage_MaxLength];
		else
			InvitationMessage_Field = value;
	}
}
[ProtoIgnore] public const int InvitationMessage_MaxLength = 1024;
[ProtoIgnore] private string? InvitationMessage_Field;
	[Required]
	[ProtoMember(218127363)]
	public required int InvitedByUserId { get; set; }
	[Required]
	[ProtoMember(121887183)]
	public required int SpaceGroupId { get; set; }
	[Required]
	[ProtoMember(8679597)]
	public required int SpaceId { get; set; }
	[Required]
	[ProtoMember(438144266)]
	public required bool Confirmed { get; set; }
	
	/// <summary>
	/// Treats Id 0, the int default, as the sign that no key has been assigned yet.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
