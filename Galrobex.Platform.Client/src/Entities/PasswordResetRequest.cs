/*
 * Maps a password reset request row holding an email address of up to 254 characters, the request
 * date, the user id and a Guid confirmation code. The email setter truncates over-long input, and
 * HasUnsetPrimaryKey is true while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class PasswordResetRequest: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[PasswordResetRequest]";
	
	#nullable disable
	public PasswordResetRequest()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int EmailAddressNormalized_MaxLength = 254;
	[ProtoIgnore()]
	private string EmailAddressNormalized_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public int Id { get; set; }
	/// <summary>
	/// May not exceed <see cref="PasswordResetRequest.EmailAddressNormalized_MaxLength"/> characters.
	/// </summary>
	#nullable restore
	[MaxLength(254)]
	[Required()]
	[ProtoMember(439626440)]
	public required string EmailAddressNormalized
	{
		get
		{
			return EmailAddressNormalized_Field;
		}
		set
		{
			// A 260-character address keeps its first 254 characters, so the stored value no
			// longer equals the input. Null is stored unchanged.
			if
			(
				value is not null
				&& value.Length > PasswordResetRequest.EmailAddressNormalized_MaxLength
			)
				EmailAddressNormalized_Field = value.Substring(0, PasswordResetRequest.EmailAddressNormalized_MaxLength);
			else
				EmailAddressNormalized_Field = value;
		}
	}
	[Required()]
	#nullable disable
	[ProtoMember(200532333)]
	public required System.DateTime RequestedDate { get; set; }
	[Required()]
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	/// <summary>
	/// ConfirmationCode is a Guid set by the caller, and this class does not generate it.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(51036670)]
	public required System.Guid ConfirmationCode { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
