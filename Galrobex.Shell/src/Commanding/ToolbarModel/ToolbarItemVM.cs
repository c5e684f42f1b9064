/*
 * An observable toolbar entry with no members of its own beyond the base constructor call.
 */
using Calcium;
using Calcium.ComponentModel;
using System.Reflection;

namespace Galrobex.Shell.Commanding.ToolbarModel;

[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class ToolbarItemVM : ObservableBase
{
    public ToolbarItemVM() : base(true) { }
}
