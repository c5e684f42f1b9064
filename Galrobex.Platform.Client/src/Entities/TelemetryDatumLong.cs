/*
 * Stores one long telemetry value for a telemetry event, together with an Ordinal byte from 0 to
 * 255. It mirrors TelemetryDatumBool member for member except for the type of Datum. The declared
 * key is TelemetryEventId alone, and a zero there reports unset.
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
	public class TelemetryDatumLong : IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Telemetry].[TelemetryDatumLong]";

		public bool HasUnsetPrimaryKey() => this.TelemetryEventId == (long)0;


		#region property TelemetryEventId
		[ProtoMember(19723668)]
		[Required]
		public required long TelemetryEventId { get; set; }
		#endregion

		#region property Ordinal
		[ProtoMember(276978270)]
		[Required]
		public required byte Ordinal { get; set; }
		#endregion

		#region property Datum
		/// <summary>
		/// Datum reuses the tag of the boolean version, so a serialized datum does not say which of
		/// the two types it belongs to.
		/// </summary>
		[ProtoMember(187403930)]
		[Required]
		public required long Datum { get; set; }
		#endregion

		

	}
}
