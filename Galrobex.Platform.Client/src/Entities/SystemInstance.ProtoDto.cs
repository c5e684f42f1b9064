/*
 * Describes one row of the [Bpm].[SystemInstance] table, mapped by PetaPoco and serialized by
 * protobuf-net. The row holds the instance's Guid and creation date, an encryption key id and a
 * count of setup stages still remaining.
 */
using System;
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[TableName("[Bpm].[SystemInstance]")]
	[ProtoContract]
	public class SystemInstance
	{
		public const string Table = "[Bpm].[SystemInstance]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x31B22A1)]
		public required global::System.Guid PublicId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x161234EB)]
		public required global::System.DateTime CreationDate { get; set; }
		/// <summary>
		/// As a result column, PetaPoco reads it on select but leaves it out of inserts and
		/// updates, so a value set in code is never written.
		/// </summary>
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[ProtoMember(0xB238E60)]
		public bool? SingleRowConstraint { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0xDC36D08)]
		public required long EncryptionKeyId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x184212BC)]
		public required int SetupStagesRemaining { get; set; }
	}
}
