/*
 * Holds one row of a small lookup table: a byte Id, 0 to 255, and a short text Literal. The
 * Calcium attributes map it to a database table and protobuf-net serializes it. The Literal setter
 * caps the stored text at Literal_MaxLength, so longer input is cut rather than rejected.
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
	public class TranscriptVisibilityLevel : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Chat].[TranscriptVisibilityLevel]";

		[ProtoIgnore]
		public const int Literal_MaxLength = 32;

		/// <summary>
		/// Zero means unset here, so a real row stored with Id 0 would also report an unset key.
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

		[MaxLength(TranscriptVisibilityLevel.Literal_MaxLength)]
		[ProtoMember(55820447)]
		[Required]
		public required string Literal
		{
			get => Literal_Field;
			set
			{
				// A 40-character value keeps only its first 32 characters; null and shorter values
				// are stored as given.
				if (value != null && value.Length > Literal_MaxLength)
					Literal_Field = value.Substring(0, Literal_MaxLength);
				else
					Literal_Field = value;
			}
		}
		#endregion


	}
}
