/*
 * Describes a system setting on the wire as its definition plus an optional current value, keyed
 * by the definition's PublicId so it can live in Guid-keyed entity collections. Source-generation
 * attributes produce a memento and a validating view model backed by it. SystemSettingMemento
 * snapshots the definition and value, so the view model can edit a copy and later write it back
 * through SetState. KnownCategories holds a category whose name is a resource key rather than
 * display text.
 */
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Localizability.UILanguageModel;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.UI;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.SystemModel.RpcMessages;

[GenerateViewModel(Name = "SystemSettingVM", ViewModelNamespace = "Galrobex.Platform.UI",
    BaseClass = "Galrobex.Platform.UI." + nameof(ValidatingVMBase), BackingType = "Galrobex.Platform.SystemModel.RpcMessages." + mementoName)]
[GenerateMemento(Name = mementoName)]
[ProtoContract]
public class SystemSettingMessage : IEntity<Guid>
{
    /// <summary>
    /// Used in the attributes above, so the generated memento name and the view model's BackingType
    /// stay the same string.
    /// </summary>
    private const string mementoName = nameof(SystemSettingMemento);

    [ProtoMember(2, IsRequired = true)]
    public required SystemSettingDefinitionMessage SettingDefinition { get; set; }

    /// <summary>
    /// Optional on the wire although required in C#, so deserialized messages can carry a null
    /// value; the memento checks for that.
    /// </summary>
    [ProtoMember(3, IsRequired = false)]
    public required SettingValueMessage SettingValue { get; set; }

    /// <summary>
    /// Derived from the definition, so SettingDefinition must be set before Id is read.
    /// </summary>
    [ProtoIgnore]
    public Guid Id => SettingDefinition.PublicId;
}

[ProtoContract]
public class SystemSettingDefinitionMessage
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid PublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string Name { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required string Description { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public required SettingTypeId SettingTypeId { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public required bool Encrypted { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public required Guid SettingCategoryPublicId { get; set; }

    [ProtoMember(7, IsRequired = false)]
    public required SettingValueMessage DefaultValue { get; set; }

    [ProtoMember(8, IsRequired = false)]
    public required PolicyMessage PolicyMessage { get; set; }
}

[ProtoContract]
public class SystemSettingCategoryMessage : IEntity<Guid>
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid PublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string CategoryName { get; set; }

    [ProtoIgnore]
    public Guid Id => PublicId;
}

public static class KnownCategories
{
    public static readonly SystemSettingCategoryMessage GeneralCategory = new()
    {
        PublicId = Guid.Parse("caf0392f-1fc0-4d04-b622-923c7fd05eeb"),
        CategoryName = new ResxPathFormatter().CreateResourceKey(typeof(SharedResources),
            nameof(SharedResources.SystemSetting_Category_General))
    };
}

public class SystemSettingMemento : IMemento<SystemSettingMessage>
{
    private SettingValueMemento? settingValue;

    public SystemSettingMemento(SystemSettingMessage model)
    {
        if (model == null)
        {
            throw new ArgumentNullException(nameof(model));
        }

        SettingDefinition = model.SettingDefinition;
        Id = model.Id;

        if (model.SettingValue != null)
        {
            settingValue = new SettingValueMemento(model.SettingValue);
        }
    }

    public SystemSettingDefinitionMessage SettingDefinition { get; set; }

    public SettingValueMemento? SettingValue
    {
        get { return settingValue; }
        set
        {
            if (settingValue != value)
            {
                settingValue = value;
            }
        }
    }

    public Guid Id { get; }

    /// <summary>
    /// Puts back the definition reference. Only when both the snapshot and the model hold a value
    /// does it apply the value snapshot onto the model's existing value object; a null on either
    /// side leaves the model's value untouched.
    /// </summary>
    public virtual void SetState(SystemSettingMessage model)
    {
        model.SettingDefinition = SettingDefinition;

        if (settingValue != null)
        {
            var settingValue = model.SettingValue;
            if (settingValue != null)
            {
                this.settingValue.SetState(settingValue);
            }
        }
    }
}
