/*
 * Stores one boolean telemetry value for a telemetry event, together with an Ordinal byte from 0
 * to 255. TelemetryEventId alone is the declared primary key and the only member the unset check
 * reads.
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
	[PrimaryKey(nameof(TelemetryEventId), AutoIncrement = false)]
	[ProtoContract]
	public class TelemetryDatumBool : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Telemetry].[TelemetryDatumBool]";

		public bool HasUnsetPrimaryKey() => this.TelemetryEventId == (long)0;


		#region property TelemetryEventId
		[ProtoMember(19723668)]
		[Required]
		public required long TelemetryEventId { get; set; }
		#endregion

		#region property Ordinal
		/// <summary>
		/// Ordinal has the same tag and byte type as in TelemetryDatumLong, so the two datum
		/// records line up on the wire.
		/// </summary>
		[ProtoMember(276978270)]
		[Required]
		public required byte Ordinal { get; set; }
		#endregion

		#region property Datum
		[ProtoMember(187403930)]
		[Required]
		public required bool Datum { get; set; }
		#endregion

		

	}
}
