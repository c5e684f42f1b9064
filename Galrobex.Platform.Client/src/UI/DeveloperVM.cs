/*
 * Exposes one bindable string, DummyString, which raises PropertyChanged only when its content
 * changes. Changing null to empty text counts as a change.
 */
using System.Diagnostics.CodeAnalysis;
using Galrobex.Platform.SemanticKernel;
using Galrobex.Platform.TypeSystem;
using Galrobex.Platform.Tooling;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Calcium.Collections;
using Galrobex.Shell.Commanding;
using Calcium;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class DeveloperVM
{
    string? _DummyString;

    public string? DummyString
    {
        get => _DummyString;
        set
        {
            // This is static object.Equals, which handles null and compares strings by ordinal
            // content.
            if (!Equals(_DummyString, value))
            {
                _DummyString = value;
                RaisePropertyChanged(nameof(DummyString));
            }
        }
    }
}
