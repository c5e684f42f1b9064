/*
 * Maps a workflow role keyed by a byte Id that the caller chooses. Its optional literal name is
 * cut to 50 characters by the setter.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("Id", AutoIncrement = false)]
	[TableName("[Bpm].[WorkflowRole]")]
	[ProtoContract]
	public class WorkflowRole: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[WorkflowRole]";
		[ProtoIgnore]
		public const int Literal_MaxLength = 50;
		[ProtoIgnore]
		private string Literal_Field = default!;
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x5F93)]
		public required byte Id { get; set; }
		/// <summary>
		/// Has no Required attribute, so it may be null; a 60-character literal keeps its first 50
		/// characters.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(50)]
		[ProtoMember(0x353C09F)]
		public string Literal
		{
			get => Literal_Field;
			set
			{
				if (value != null && value.Length > Literal_MaxLength) {
					Literal_Field = value.Substring(0, Literal_MaxLength);
				} else {
					Literal_Field = value;
				}
			}
		}
		/// <summary>
		/// An Id of 0 reads as unset.
		/// </summary>
		public bool HasUnsetPrimaryKey() => Id == default;
	}
}
