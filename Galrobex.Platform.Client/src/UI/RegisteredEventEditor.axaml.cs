/*
 * Loads the control's markup, attaches a RegisteredEventEditorVM, and substitutes a sample view
 * model at design time.
 */
using Avalonia.Controls;
using Avalonia.Input.Platform;
using Material.Icons.Avalonia;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SpaceModel;
using Galrobex.Shell;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI
{
    public partial class RegisteredEventEditor : UserControl
    {
        /// <summary>
        /// Direct cast: null when DataContext is unset, throws for another type.
        /// </summary>
        public RegisteredEventEditorVM VM => (RegisteredEventEditorVM)DataContext;

        public RegisteredEventEditor()
        {
            this.InitializeComponent();
            new ViewModelAttacher().Attach<RegisteredEventEditorVM>(this);

            if (UIEnvironment.DesignTime)
            {
                // Set after Attach, so this random-id sample replaces any context it set.
                this.DataContext = new RegisteredEventEditorVM(new SpaceIdentifier { PublicId = Guid.NewGuid() });
            }
        }

    }

}
