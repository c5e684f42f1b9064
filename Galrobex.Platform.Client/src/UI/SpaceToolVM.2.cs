/*
 * Holds a tool's Enabled flag as a bindable property. The editor lists SpaceToolVM items through
 * its OfflineTools collection.
 */
using System;
using Calcium.UIModel;
using Galrobex.Platform.AssetStorage;
using Galrobex.Platform.TypeSystem;
using Galrobex.Platform.Tooling.CollectionMessages;

namespace Galrobex.Platform.UI;

public partial class SpaceToolVM
{
    bool _enabled;

    public bool Enabled
    {
        get => _enabled;
        set
        {
            // Boxed bools compare by value, so only a real flip between true and false raises
            // Enabled.
            if (!Object.Equals(_enabled, value))
            {
                _enabled = value;
                RaisePropertyChanged(nameof(Enabled));
            }
        }
    }
}
