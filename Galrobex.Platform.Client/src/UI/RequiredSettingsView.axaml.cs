/*
 * Avalonia control that loads its markup, attaches a RequiredSettingsVM, and in the designer sets
 * one built with a no-op callback.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class RequiredSettingsView : UserControl {
    public RequiredSettingsView() {
        this.InitializeComponent();
        new ViewModelAttacher().Attach<RequiredSettingsVM>(this);
        if (UIEnvironment.DesignTime)
            this.DataContext = new RequiredSettingsVM(_ => { }, Guid.NewGuid);
    }

    /// <summary>
    /// Cast throws if DataContext holds another type, and returns null when DataContext is null.
    /// </summary>
    public RequiredSettingsVM VM => (RequiredSettingsVM) this.DataContext;

}
