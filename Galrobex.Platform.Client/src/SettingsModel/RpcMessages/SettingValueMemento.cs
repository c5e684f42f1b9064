/*
 * Snapshot of a setting value message's type tag and typed value fields that SetState writes
 * back. Being an IDiscriminatingSettingValue, it reads and converts like the message itself.
 */
namespace Galrobex.Platform.SettingsModel.RpcMessages;

using Galrobex.Shell.SourceGeneration;
using System;

public class SettingValueMemento : IMemento<SettingValueMessage>, IDiscriminatingSettingValue
{
    public SettingValueMemento(SettingValueMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        SettingTypeId = model.SettingTypeId;
        IntValue = model.IntValue;
        FloatValue = model.FloatValue;
        BoolValue = model.BoolValue;
        GuidValue = model.GuidValue;
        DateTimeValue = model.DateTimeValue;
        LongValue = model.LongValue;
        StringValue = model.StringValue;
        BlobValue = model.BlobValue;
    }

    public SettingTypeId SettingTypeId { get; set; }

    public int? IntValue { get; set; }

    public double? FloatValue { get; set; }

    public bool? BoolValue { get; set; }

    public Guid? GuidValue { get; set; }

    public DateTime? DateTimeValue { get; set; }

    public long? LongValue { get; set; }

    public string? StringValue { get; set; }

    public byte[]? BlobValue { get; set; }

    public virtual void SetState(SettingValueMessage model)
    {
        model.SettingTypeId = SettingTypeId;
        model.IntValue = IntValue;
        model.FloatValue = FloatValue;
        model.BoolValue = BoolValue;
        model.GuidValue = GuidValue;
        model.DateTimeValue = DateTimeValue;
        model.LongValue = LongValue;
        model.StringValue = StringValue;
        model.BlobValue = BlobValue;
    }
}
