/*
 * Records one running application process: a GlobalId Guid, when it was last seen, its machine
 * name, process id and node id. Id is not required and stays 0 until assigned, which
 * HasUnsetPrimaryKey reports as unset.
 */
using Galrobex.Platform.Entities;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
	[TableName(Table)]
	[global::ProtoBuf.ProtoContract()]
	public partial class ApplicationInstance : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[ApplicationInstance]";

		[global::ProtoBuf.ProtoIgnore]
		public const int MachineName_MaxLength = 256;

		[global::ProtoBuf.ProtoIgnore]
		private string MachineName_Field = default!;

		[global::ProtoBuf.ProtoMember(24467)]
		public int Id { get; set; } = default!;

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(364318039)]
		public required global::System.Guid GlobalId { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(520288112)]
		public required global::System.DateTime LastSeen { get; set; }

		[global::System.ComponentModel.DataAnnotations.MaxLength(256)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(123484892)]
		public required string MachineName
		{
			get => MachineName_Field;
			set
			{
				// A 300-character machine name keeps its first 256 characters. Null is stored as
				// given, and the early return stops the untrimmed value from overwriting the
				// trimmed one.
				if (value != null && value.Length > MachineName_MaxLength)
				{
					this.MachineName_Field = value.Substring(0, MachineName_MaxLength);
					return;
				}

				this.MachineName_Field = value;
			}
		}

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(147493269)]
		public required int ProcessId { get; set; }

		[global::System.ComponentModel.DataAnnotations.Required]
		[global::ProtoBuf.ProtoMember(402883802)]
		public required int ApplicationNodeId { get; set; }

		public bool HasUnsetPrimaryKey()
		{
			return Id == 0;
		}
	}
}
