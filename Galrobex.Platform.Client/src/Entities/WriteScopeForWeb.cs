/*
 * Holds one row of a lookup table for web write scopes: a byte Id and a Literal capped at 32
 * characters. StorageDirectoryForSpace refers to such rows through a byte field of the same type
 * as this Id.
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
	public class WriteScopeForWeb : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Storage].[WriteScopeForWeb]";

		[ProtoIgnore]
		public const int Literal_MaxLength = 32;

		/// <summary>
		/// A zero Id reads as unset.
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

		[MaxLength(WriteScopeForWeb.Literal_MaxLength)]
		[ProtoMember(55820447)]
		[Required]
		public required string Literal
		{
			get => Literal_Field;
			set
			{
				// Input over 32 characters is truncated to exactly 32, for example 64 characters
				// become the first 32; null is stored as given.
				if (value != null && value.Length > Literal_MaxLength)
					Literal_Field = value.Substring(0, Literal_MaxLength);
				else
					Literal_Field = value;
			}
		}
		#endregion


	}
}
