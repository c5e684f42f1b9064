/*
 * Code-behind for a control that offers a Buttons property of ButtonVM items; its markup lays
 * items out in a wrapping panel and shows each one as a button whose content is the item's Header.
 */
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell.Commanding;

namespace Galrobex.Shell.UI;

public partial class ButtonStrip : UserControl
{
    #region Constructors

    public ButtonStrip()
    {
        InitializeComponent();
    }

    #endregion

    #region Public properties

    public IEnumerable<ButtonVM> Buttons
    {
        get => GetValue(ButtonsProperty);
        set => SetValue(ButtonsProperty, value);
    }

    /// <summary>
    /// Registered with no default value, so Buttons reads null until a value is set or bound.
    /// </summary>
    public static readonly StyledProperty<IEnumerable<ButtonVM>?> ButtonsProperty =
        AvaloniaProperty.Register<ButtonStrip, IEnumerable<ButtonVM>?>(nameof(Buttons));

    #endregion

    private static void OnButtonsChanged(ButtonStrip owner, AvaloniaPropertyChangedEventArgs e)
    {

    }
}
