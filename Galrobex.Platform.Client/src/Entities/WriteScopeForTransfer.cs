/*
 * Holds one row of a lookup table for transfer write scopes: a byte Id and a text Literal. The
 * setter trims the Literal to Literal_MaxLength characters. Its tags and layout mirror
 * ReadScopeForTransfer, so code that handles one shape handles both.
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
	public class WriteScopeForTransfer : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[WriteScopeForTransfer]";

		[ProtoIgnore]
		public const int Literal_MaxLength = 32;

		/// <summary>
		/// An Id of 0 reports unset, the same rule as the other scope lookups.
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

		[MaxLength(WriteScopeForTransfer.Literal_MaxLength)]
		[ProtoMember(55820447)]
		[Required]
		public required string Literal
		{
			get => Literal_Field;
			set
			{
				// A 33-character value loses its last character; null and values of 32 or fewer
				// characters are unchanged.
				if (value != null && value.Length > Literal_MaxLength)
					Literal_Field = value.Substring(0, Literal_MaxLength);
				else
					Literal_Field = value;
			}
		}
		#endregion


	}
}
