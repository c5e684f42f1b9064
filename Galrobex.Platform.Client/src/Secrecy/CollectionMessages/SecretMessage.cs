/*
 * Describes a stored secret as sent to the client: its Id, token, lower-case token, description
 * and creation date. No field holds the secret value. The attributes have source generation build
 * a SecretMemento and a SecretVM view model on ValidatingVMBase from this shape. Through
 * IEntity<Guid>, Id serves as the entity key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Headers;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.Secrecy.CollectionMessages;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
/// <summary>
/// Note that the creationDate, while it is DateTime.UtcNow in the database (and the local time is the same instant), is expected
/// to be seen on the client as the time in the client's local time zone.
/// </summary>
[ProtoContract]
[GenerateViewModel (ViewModelNamespace = "Galrobex.Platform.UI", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.Secrecy.CollectionMessages.SecretMemento", Name = "SecretVM")]
[GenerateMemento (Name = "SecretMemento")]
public class SecretMessage : IEntity<Guid> {

	/// <summary>
	/// This is the IEntity&lt;Guid&gt; key, and it is required both on the wire and at
	/// construction.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required Guid Id { get; set; }

	[ProtoMember (2, IsRequired = true)]
	public required string Token { get; set; }

	/// <summary>
	/// This is sent as its own field, and nothing here derives it from Token or checks that the two
	/// agree.
	/// </summary>
	[ProtoMember (3, IsRequired = true)]
	public required string TokenLower { get; set; }

	/// <summary>
	/// Fields 1 to 4 are marked IsRequired, and the CreationDate below is not.
	/// </summary>
	[ProtoMember (4, IsRequired = true)]
	public required string Description { get; set; }

	/// <summary>
	/// The creationDate, while it is DateTime.UtcNow in the database (and the local time is the same instant), is the time in the client's local time zone.
	/// </summary>
	[ProtoMember (5)]
	public required DateTime CreationDate { get; set; }

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
