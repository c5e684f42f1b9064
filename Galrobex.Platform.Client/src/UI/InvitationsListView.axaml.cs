/*
 * Loads this control's XAML and attaches an InvitationsVM through ViewModelAttacher. At design
 * time it sets a new InvitationsVM as DataContext so the list shows sample invitations.
 */
#pragma warning disable 0114

using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Interactivity;
using System.Diagnostics.CodeAnalysis;

using Galrobex.Platform.InvitationsModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class InvitationsListView : UserControl
    {
        public InvitationsListView()
        {
            InitializeComponent();
            new ViewModelAttacher().Attach<InvitationsVM>(this);

            if (UIEnvironment.DesignTime)
            {
                DataContext = new InvitationsVM();
            }
        }
        /// <summary>
        /// Casts DataContext: a DataContext of another type throws, and a null one yields null
        /// despite the suppression.
        /// </summary>
        public InvitationsVM VM => (InvitationsVM)DataContext!;

    }
}
