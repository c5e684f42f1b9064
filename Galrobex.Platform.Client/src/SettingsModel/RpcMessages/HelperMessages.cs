/*
 * Defines wire shapes for settings validators: a validator is named by its type name and given
 * optional named parameters, and each parameter tags its type and carries its value in one of
 * eight nullable fields.
 */
using Galrobex.Platform.Entities;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SettingsModel.RpcMessages.PolicyMessages;
using ProtoBuf;

namespace Galrobex.Platform.SettingsModel.RpcMessages
{
    /// <summary>
    /// Represents a parameter passed in a protobuf message.
    /// </summary>
    [ProtoContract]
    public class ParameterMessage
    {
        /// <summary>
        /// The type id is always written, while each value field below is optional, so an unset
        /// field is absent on the wire and reads back as null rather than a default such as zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public required ParameterTypeId ParameterTypeId { get; set; } // int, float, bool, Guid, DateTime, long, string, blob

        [ProtoMember(2, IsRequired = false)]
        public int? IntValue { get; set; }

        [ProtoMember(3, IsRequired = false)]
        public double? FloatValue { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public bool? BoolValue { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public Guid? GuidValue { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public DateTime? DateTimeValue { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public long? LongValue { get; set; }

        [ProtoMember(8, IsRequired = false)]
        public string? StringValue { get; set; }

        [ProtoMember(9, IsRequired = false)]
        public byte[]? BlobValue { get; set; }
    }

    [ProtoContract()]
    public class SettingValidatorMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public required string ValidatorTypeName { get; set; }

        /// <summary>
        /// Optional on the wire, so a validator with no parameters can arrive with this left null.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public Dictionary<string, ParameterMessage>? Parameters { get; set; }
    }
}
