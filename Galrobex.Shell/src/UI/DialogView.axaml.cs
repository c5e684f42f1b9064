/*
 * Keeps this dialog view subscribed to the close requests of whichever dialog view model is its
 * current data context, moving the subscription whenever that context changes.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Galrobex.Shell.UI;

public partial class DialogView : UserControl
{
    private IDialogVM viewModel;
    
    public DialogView()
    {
        InitializeComponent();
        DataContextChanged += HandleDataContextChanged;
    }

    private void HandleDataContextChanged(object sender, EventArgs e)
    {
        // Detach from the previous view model first, so a replaced dialog's close requests no
        // longer reach this view.
        if (viewModel != null)
        {
            viewModel.CloseRequested -= OnCloseRequested;
        }

        // A non-null context that is not an IDialogVM makes this cast throw.
        viewModel = (IDialogVM?)DataContext;

        if (viewModel != null)
        {
            viewModel.CloseRequested += OnCloseRequested;
        }
    }

    private void OnCloseRequested(object? sender, CloseRequestedEventArgs e)
    {
    }
    
    public void BodyContentControl_OnLoaded(object sender, RoutedEventArgs e)
    {
    }
}
