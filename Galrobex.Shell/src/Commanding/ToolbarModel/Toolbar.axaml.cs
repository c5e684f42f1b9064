/*
 * Toolbar control that holds a ToolbarVM; its markup finds the enclosing Toolbar with a $parent
 * lookup, binds to ViewModel.Buttons, and draws each button in a wrapping panel using the
 * ToolbarButtonTheme resource. ViewModel gets its value in one of two ways: a sample model built
 * in the constructor at design time, or whatever ToolbarVM later arrives as the DataContext.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell.Commanding;

using Galrobex.Shell.Commanding.ToolbarModel;

namespace Galrobex.Shell.UI;

public partial class Toolbar : UserControl
{
    /// <summary>
    /// Null until the design-time sample, a DataContext or a binding supplies a model, so code that
    /// reads ViewModel early must allow for null.
    /// </summary>
    private ToolbarVM viewModel = null!;

    public Toolbar()
    {
        InitializeComponent();

        // Only in the designer does the toolbar get a sample model, with one enabled button and
        // one disabled button, so the preview has something to draw.
        if(UIEnvironment.DesignTime && ViewModel == null)
        {
            ToolbarVM designTimeVM = new(new ReadOnlyObservableCollection<ButtonVM>(new ObservableCollection<ButtonVM>()
            {
                new ButtonVM() { Header = "foo", IconCharacter = "PokemonGo", Enabled = true },
                new ButtonVM() { Header = "bar", IconCharacter = "SwimmingPool", Enabled = false }
            }));

            ViewModel = designTimeVM;
        }

        //when the DataContext changes, if it can be converted to a ToolbarVM,
        //and we don't already have that as the ViewModel, use it
        DataContextChanged += (_, _) =>
        {
            // Any DataContext that is not a ToolbarVM is ignored, and an instance that is already
            // the ViewModel is not assigned again.
            if(DataContext is ToolbarVM vm && !ReferenceEquals(DataContext, ViewModel))
            {
                ViewModel = vm;
            }
        };
    }

    #region Public properties

    /// <summary>
    /// Direct property backed by the viewModel field; its default binding mode is OneWay, so bound
    /// values flow into the control.
    /// </summary>
    public static readonly DirectProperty<Toolbar, ToolbarVM> ViewModelProperty =
        AvaloniaProperty.RegisterDirect<Toolbar, ToolbarVM>(
            nameof(ViewModel), 
            o => o.ViewModel, 
            (o,v) => o.ViewModel = v, null, Avalonia.Data.BindingMode.OneWay);

    public ToolbarVM ViewModel
    {
        get => viewModel;
        set => SetAndRaise(ViewModelProperty, ref viewModel, value);
    }

    public static IEnumerable<ButtonVM> EmptyButtonCollection { get; } = Enumerable.Empty<ButtonVM>();

    #endregion
}
