/*
 * Maps an AI agent tied to a user id, with instructions, a persona cut to 256 characters, and a
 * temperature stored as a byte of hundredths. TemperatureFloat converts that byte to and from a
 * float, and ConvertFloatTemperatureToByte does the same conversion but checks the range first.
 */
using System;
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm.Chat].[AIAgent]")]
	[ProtoContract]
	public class AIAgent: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Chat].[AIAgent]";
		[ProtoIgnore]
		public const int Persona_MaxLength = 256;
		[ProtoIgnore]
		private string Persona_Field = default!;
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x78C48DF)]
		public required byte Temperature { get; set; }
		/// <summary>
		/// Has no MaxLength and no truncating setter, so instructions of any length are stored as
		/// given.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x4B58F62)]
		public required string Instructions { get; set; }
		[global::System.ComponentModel.DataAnnotations.MaxLength(256)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1036F9A)]
		public required string Persona
		{
			get => Persona_Field;
			set
			{
				if (value != null && value.Length > Persona_MaxLength) {
					Persona_Field = value.Substring(0, Persona_MaxLength);
				} else {
					Persona_Field = value;
				}
			}
		}
		public bool HasUnsetPrimaryKey() => UserId == default;
		
		/// <summary>
		/// Gets the temperature as an actual floating-point value.
		/// </summary>
		[Ignore]
		public float TemperatureFloat {
			// Divides by 100, so a stored 50 gives 0.5 and a stored 100 gives 1.0; PetaPoco skips
			// this property because of Ignore.
			get => ((float) (((double) this.Temperature) / 100));
			// Multiplies by 100 and casts, which drops the fraction: 0.555 becomes 55.5 and is
			// stored as 55. No range check runs here.
			set => this.Temperature = ((byte) (((float) (value)) * 100));
		}
		
		internal static byte ConvertFloatTemperatureToByte( float temperatureFloat ) {
			// The bounds are inclusive, so 0 gives 0 and 1 gives 100; anything outside them throws
			// before any conversion.
			if( temperatureFloat < 0 || temperatureFloat > 1 ) {
				throw new ArgumentOutOfRangeException( nameof( temperatureFloat ), "Value must be between 0 and 1 (inclusive). Actual: " + temperatureFloat );
			}
			return ((byte) (temperatureFloat * 100));
		}
	}
}
