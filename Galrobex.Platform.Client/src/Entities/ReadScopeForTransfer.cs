/*
 * Holds one row of a lookup table for transfer read scopes: a byte Id, 0 to 255, and a text
 * Literal. Storage directory records point at such rows through a byte field. The Literal setter
 * cuts text longer than Literal_MaxLength instead of rejecting it.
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
	public class ReadScopeForTransfer : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[ReadScopeForTransfer]";

		[ProtoIgnore]
		public const int Literal_MaxLength = 32;

		/// <summary>
		/// An Id of 0 reads as unset, so 0 cannot serve as a distinguishable real key.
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

		[MaxLength(ReadScopeForTransfer.Literal_MaxLength)]
		[ProtoMember(55820447)]
		[Required]
		public required string Literal
		{
			get => Literal_Field;
			set
			{
				// A 35-character literal is stored as its first 32 characters; null is stored as
				// null.
				if (value != null && value.Length > Literal_MaxLength)
					Literal_Field = value.Substring(0, Literal_MaxLength);
				else
					Literal_Field = value;
			}
		}
		#endregion


	}
}
