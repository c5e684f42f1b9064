/*
 * Base for observable connectors with an id, a display name and an icon code. Every new connector
 * gets its id from the ISequentialGuidGenerator, which is resolved through the dependency
 * container when the field initializes. That generator must therefore be registered before any
 * connector is created.
 */
using System.Reflection;
using Calcium;
using Calcium.ComponentModel;
using Galrobex.Platform.DataModel;

namespace Galrobex.Platform.Inferencing.ConnectorModel;

[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
public abstract class ConnectorBase : ObservableBase
{
    private string name;

    private string iconCode;

    private Guid id = Dependency.Resolve<ISequentialGuidGenerator>().NewGuid();


    protected ConnectorBase() : base(true)
    {
    }

    public Guid Id
    {
        get => id;
        set => Set(ref id, value);
    }

    public string Name
    {
        get => name;
        set => Set(ref name, value);
    }

    public string IconCode
    {
        get => iconCode;
        set => Set(ref iconCode, value);
    }
}
