/*
 * Builds the controls from markup, gives the view a new ModelsVM when
 * Shell.UIEnvironment.DesignTime is set, and notifies the view-model each time the view is
 * attached to the visual tree.
 */
using Avalonia.Controls;
using Avalonia.LogicalTree;

namespace Galrobex.Platform.UI;

public partial class ModelsView : UserControl
{
    /// <summary>
    /// Instantiates a new <see cref="ModelsView"/> using the specified parameters.
    /// </summary>
    public ModelsView( )
    {
        InitializeComponent( );

        // If at design-time
        if (Shell.UIEnvironment.DesignTime)
            DataContext = new ModelsVM( );
    }





    /// <inheritdoc/>
    protected override void OnAttachedToVisualTree( Avalonia.VisualTreeAttachmentEventArgs e )
    {
        base.OnAttachedToVisualTree( e );
        // VM casts DataContext directly, so DataContext must be a ModelsVM or null; with no
        // DataContext, the notification is skipped.
        VM?.OnViewShown( );
    }





    /// <summary>
    /// Gets the current models view-model.
    /// </summary>
    public ModelsVM VM => (ModelsVM) DataContext;
}
