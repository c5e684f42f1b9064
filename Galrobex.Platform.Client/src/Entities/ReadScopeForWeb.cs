/*
 * Holds one row of a lookup table for web read scopes: a byte Id and a Literal capped at 32
 * characters. Its layout and protobuf tags match the other scope lookups, so the four scope types
 * have the same shape on the wire.
 */
#nullable enable

using System.ComponentModel.DataAnnotations;
using System.Data.Common;

using Galrobex.Shell;

using Calcium;
using ProtoBuf;
using System.Collections.Concurrent;


namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[PrimaryKey(nameof(Id), AutoIncrement = false)]
	[ProtoContract]
	public class ReadScopeForWeb : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[ReadScopeForWeb]";

		[ProtoIgnore]
		public const int Literal_MaxLength = 32;

		/// <summary>
		/// Zero is the unset marker for this byte key.
		/// </summary>
		public bool HasUnsetPrimaryKey() => this.Id == (byte)0;


		#region property Id
		[ProtoMember(24467)]
		[Required]
		public required byte Id { get; set; }
		#endregion

		#region property Literal
		[ProtoIgnore]
		private string? Literal_Field;

		[MaxLength(ReadScopeForWeb.Literal_MaxLength)]
		[ProtoMember(55820447)]
		[Required]
		public required string Literal
		{
			get => Literal_Field;
			set
			{
				// For example, 50 characters become the first 32; values at or under 32
				// characters, and null, are kept as given.
				if (value != null && value.Length > Literal_MaxLength)
					Literal_Field = value.Substring(0, Literal_MaxLength);
				else
					Literal_Field = value;
			}
		}
		#endregion


	}
}
