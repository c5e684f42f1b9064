/*
 * Exposes paging state and actions as styled properties that a hosting screen binds, and the
 * markup binds its buttons, page box, page count, size picker and summary back to those same
 * properties by element name. The control holds no paging logic: previous, next and commit go to
 * host commands, and the host-set flags decide which buttons are enabled. Only the page box is
 * handled in code, where Enter or losing focus runs the commit command once its CanExecute check
 * passes.
 */
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;

namespace Galrobex.Shell.UI;

public partial class PagingControl : UserControl
{
    /// <summary>
    /// The buttons run these commands with no parameter, so the host alone decides what a page
    /// change does.
    /// </summary>
    public static readonly StyledProperty<System.Windows.Input.ICommand?> PreviousPageCommandProperty =
        AvaloniaProperty.Register<PagingControl, System.Windows.Input.ICommand?>(nameof(PreviousPageCommand));
    public static readonly StyledProperty<System.Windows.Input.ICommand?> NextPageCommandProperty =
        AvaloniaProperty.Register<PagingControl, System.Windows.Input.ICommand?>(nameof(NextPageCommand));
    public static readonly StyledProperty<System.Windows.Input.ICommand?> CommitPageNumberCommandProperty =
        AvaloniaProperty.Register<PagingControl, System.Windows.Input.ICommand?>(nameof(CommitPageNumberCommand));
    /// <summary>
    /// These flags set the buttons' IsEnabled directly, so the host must refresh them whenever the
    /// current page or the total changes.
    /// </summary>
    public static readonly StyledProperty<bool> CanGoPreviousProperty =
        AvaloniaProperty.Register<PagingControl, bool>(nameof(CanGoPrevious));
    public static readonly StyledProperty<bool> CanGoNextProperty =
        AvaloniaProperty.Register<PagingControl, bool>(nameof(CanGoNext));
    /// <summary>
    /// Defaults to 1, so an unbound control reads "of 1" rather than "of 0".
    /// </summary>
    public static readonly StyledProperty<int> TotalPagesProperty =
        AvaloniaProperty.Register<PagingControl, int>(nameof(TotalPages), 1);
    public static readonly StyledProperty<string?> PageNumberTextProperty =
        AvaloniaProperty.Register<PagingControl, string?>(nameof(PageNumberText));
    /// <summary>
    /// This default list is a single instance shared by every control that leaves the property
    /// unset.
    /// </summary>
    public static readonly StyledProperty<IReadOnlyList<int>> PageSizeOptionsProperty =
        AvaloniaProperty.Register<PagingControl, IReadOnlyList<int>>(nameof(PageSizeOptions), new List<int> { 10, 25, 50, 100 });
    /// <summary>
    /// The default 25 is in the default options, so an unbound picker starts on a matching entry.
    /// </summary>
    public static readonly StyledProperty<int> SelectedPageSizeProperty =
        AvaloniaProperty.Register<PagingControl, int>(nameof(SelectedPageSize), 25);
    public static readonly StyledProperty<string?> SummaryTextProperty =
        AvaloniaProperty.Register<PagingControl, string?>(nameof(SummaryText));

    public System.Windows.Input.ICommand? PreviousPageCommand
    {
        get => GetValue(PreviousPageCommandProperty);
        set => SetValue(PreviousPageCommandProperty, value);
    }

    public System.Windows.Input.ICommand? NextPageCommand
    {
        get => GetValue(NextPageCommandProperty);
        set => SetValue(NextPageCommandProperty, value);
    }

    public System.Windows.Input.ICommand? CommitPageNumberCommand
    {
        get => GetValue(CommitPageNumberCommandProperty);
        set => SetValue(CommitPageNumberCommandProperty, value);
    }

    public bool CanGoPrevious
    {
        get => GetValue(CanGoPreviousProperty);
        set => SetValue(CanGoPreviousProperty, value);
    }

    public bool CanGoNext
    {
        get => GetValue(CanGoNextProperty);
        set => SetValue(CanGoNextProperty, value);
    }

    public int TotalPages
    {
        get => GetValue(TotalPagesProperty);
        set => SetValue(TotalPagesProperty, value);
    }

    public string? PageNumberText
    {
        get => GetValue(PageNumberTextProperty);
        set => SetValue(PageNumberTextProperty, value);
    }

    public IReadOnlyList<int> PageSizeOptions
    {
        get => GetValue(PageSizeOptionsProperty);
        set => SetValue(PageSizeOptionsProperty, value);
    }

    public int SelectedPageSize
    {
        get => GetValue(SelectedPageSizeProperty);
        set => SetValue(SelectedPageSizeProperty, value);
    }

    public string? SummaryText
    {
        get => GetValue(SummaryTextProperty);
        set => SetValue(SummaryTextProperty, value);
    }

    public PagingControl()
    {
        InitializeComponent();

        // Handlers are attached after InitializeComponent because that call assigns the named text
        // box field.
        PageNumberTextBox.KeyDown += PageNumberTextBox_KeyDown;
        PageNumberTextBox.LostFocus += PageNumberTextBox_LostFocus;
    }

    private void PageNumberTextBox_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            CommitPageNumber();
            // Marking Enter as handled stops the key from travelling on to parent elements.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Enter followed by leaving the box commits twice, so the host command must accept the same
    /// text being committed again.
    /// </summary>
    private void PageNumberTextBox_LostFocus(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        CommitPageNumber();
    }

    /// <summary>
    /// Passes null, so the command must read the typed page from the host side of the
    /// PageNumberText binding. If the command is unset or cannot run, the text is not committed.
    /// </summary>
    private void CommitPageNumber()
    {
        if (CommitPageNumberCommand?.CanExecute(null) == true)
        {
            CommitPageNumberCommand.Execute(null);
        }
    }
}
