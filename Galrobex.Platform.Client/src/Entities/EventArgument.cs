/*
 * Stores one text key and value pair attached to an event occurrence through its id. Both setters
 * cap their strings at 128 characters. The long Id is the only member not marked required, so it
 * can stay zero after construction, while every other member must be given when the object is
 * created.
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
	[ProtoContract]
	public class EventArgument : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Eventing].[EventArgument]";

		[ProtoIgnore]
		public const int ArgKey_MaxLength = 128;

		[ProtoIgnore]
		public const int ArgValue_MaxLength = 128;

		/// <summary>
		/// Because Id is optional, a newly built argument reports an unset key until a nonzero Id
		/// is assigned.
		/// </summary>
		public bool HasUnsetPrimaryKey() => this.Id == (long)0;


		#region property Id
		[ProtoMember(24467)]
		public long Id { get; set; }
		#endregion

		#region property EventOccurrenceId
		[ProtoMember(128975669)]
		[Required]
		public required long EventOccurrenceId { get; set; }
		#endregion

		#region property ArgKey
		[ProtoIgnore]
		private string? ArgKey_Field;

		[MaxLength(EventArgument.ArgKey_MaxLength)]
		[ProtoMember(370197282)]
		[Required]
		public required string ArgKey
		{
			get => ArgKey_Field;
			set
			{
				// A 200-character key keeps its first 128 characters; null and shorter values pass
				// through unchanged.
				if (value != null && value.Length > ArgKey_MaxLength)
					ArgKey_Field = value.Substring(0, ArgKey_MaxLength);
				else
					ArgKey_Field = value;
			}
		}
		#endregion

		#region property ArgValue
		[ProtoIgnore]
		private string? ArgValue_Field;

		[MaxLength(EventArgument.ArgValue_MaxLength)]
		[ProtoMember(361073146)]
		[Required]
		public required string ArgValue
		{
			get => ArgValue_Field;
			set
			{
				// ArgValue is cut the same way as ArgKey but against its own constant, so the two
				// limits can be changed separately.
				if (value != null && value.Length > ArgValue_MaxLength)
					ArgValue_Field = value.Substring(0, ArgValue_MaxLength);
				else
					ArgValue_Field = value;
			}
		}
		#endregion


	}
}
