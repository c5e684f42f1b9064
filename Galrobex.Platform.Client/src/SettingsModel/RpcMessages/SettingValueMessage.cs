/*
 * The wire form of one typed setting value: a required type tag plus one nullable field for each
 * supported value type, each with a fixed protobuf field number. The extension methods elsewhere
 * fill and read only the field that matches the tag, so a well-formed message has one value set
 * and the rest left null. The two generation attributes name a memento type and a validating view
 * model built on it.
 */
#nullable enable

using System;
using System.Diagnostics.CodeAnalysis;
using Galrobex.Platform.UI;
using Galrobex.Platform;
using ProtoBuf;
using Galrobex.Shell.SourceGeneration;
using System.Reactive;

namespace Galrobex.Platform.SettingsModel.RpcMessages
{
    [GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", Name = "SettingValueVM", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", BackingType = "Galrobex.Platform.SettingsModel.RpcMessages.SettingValueMemento")]
    [GenerateMemento(Name = mementoName)]
    [ProtoContract]
    public class SettingValueMessage : IDiscriminatingSettingValue
    {
        const string mementoName = "SettingValueMemento";

        /// <summary>
        /// The field numbers identify each value on the wire, so changing or reusing one breaks
        /// messages exchanged with existing peers.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public required SettingTypeId SettingTypeId { get; set; }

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
}
