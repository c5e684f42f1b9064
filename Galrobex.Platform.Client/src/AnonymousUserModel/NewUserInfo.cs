/*
 * Holds the details a person supplies to create an account, checked and trimmed when built through
 * the full constructor.
 */
using System.Diagnostics.CodeAnalysis;
namespace Galrobex.Platform.AnonymousUserModel;

[ProtoContract]
public class NewUserInfo {
	/// <summary>
	/// SetsRequiredMembers lets callers use this constructor without an object initializer for the
	/// required properties.
	/// </summary>
	[SetsRequiredMembers]
	public NewUserInfo(
		string emailAddress,
		string password,
		string givenName,
		string surname,
		string username,
		int uiLanguageId
	) {
		// Each string must be non-whitespace and is stored trimmed, so " x " becomes "x". A failed
		// check aborts construction.
		EmailAddress = AssertArg.IsNotNullOrWhiteSpace(emailAddress, nameof(emailAddress)).Trim();
		// The password is trimmed too, so leading or trailing spaces never become part of it.
		Password = AssertArg.IsNotNullOrWhiteSpace(password, nameof(password)).Trim();
		GivenName = AssertArg.IsNotNullOrWhiteSpace(givenName, nameof(givenName)).Trim();
		// The Surname property is nullable, yet this constructor still demands a value.
		Surname = AssertArg.IsNotNullOrWhiteSpace(surname, nameof(surname)).Trim();
		Username = AssertArg.IsNotNullOrWhiteSpace(username, nameof(username)).Trim();
		// The language id is checked against 0 with IsGreaterThan, and the returned value is
		// stored.
		UILanguageId = AssertArg.IsGreaterThan(0, uiLanguageId, nameof(uiLanguageId));
	}
	
	public NewUserInfo() {
	}

	/// <summary>
	/// The user's password.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required string Password { get; set; }

	/// <summary>
	/// The user's email address.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required string EmailAddress { get; set; }

	/// <summary>
	/// The user's given name.
	/// </summary>
	[ProtoMember(3, IsRequired = true)]
	public required string GivenName { get; set; }

	/// <summary>
	/// The user's surname.
	/// </summary>
	[ProtoMember(4)]
	public string? Surname { get; set; }

	/// <summary>
	/// The user's username.
	/// Case-sensitive.
	/// </summary>
	[ProtoMember(5, IsRequired = true)]
	public required string Username { get; set; }

	/// <summary>
	/// The user's preferred UI language.
	/// </summary>
	[ProtoMember(6, IsRequired = true)]
	public required int UILanguageId { get; set; }
}
