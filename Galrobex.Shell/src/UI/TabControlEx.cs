/*
 * Tab control whose tab strip width and minimum width are bindable styled properties, with an
 * extra MenuItemsSource collection that triggers remeasuring. Once the template is applied, the
 * first column of the template's PART_MainGrid is taken as the strip column. Changes to either
 * width property are then copied onto that column through observable subscriptions.
 */
using System;
using System.Collections;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Styling;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;

namespace Galrobex.Shell.UI;

/// <summary>
/// A tab control that provides a MenuItemsSource property.
/// </summary>
public class TabControlEx : TabControl
{
    /// <summary>
    /// Turns a delegate into an IObserver so property observables can be subscribed to without
    /// extra libraries; errors and completion are ignored.
    /// </summary>
    private class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> onNext;

        public AnonymousObserver(Action<T> onNext)
        {
            this.onNext = onNext;
        }

        public void OnNext(T value) => onNext(value);
        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }

    public static readonly StyledProperty<ICollection> MenuItemsSourceProperty =
        AvaloniaProperty.Register<TabControlEx, ICollection>(nameof(MenuItemsSource));

    /// <summary>
    /// The default of 150 pixels is the strip width used when no value is set.
    /// </summary>
    public static readonly StyledProperty<double> TabStripWidthProperty =
        AvaloniaProperty.Register<TabControlEx, double>(
            nameof(TabStripWidth),
            150);

    public static readonly StyledProperty<double> TabStripMinWidthProperty =
        AvaloniaProperty.Register<TabControlEx, double>(
            nameof(TabStripMinWidth),
            20);

    /// <summary>
    /// Gets or sets the collection used to generate the control's raw child elements.
    /// </summary>
    /// <value>
    /// The collection used to generate the content of the control.
    /// </value>
    public ICollection MenuItemsSource
    {
        get => GetValue(MenuItemsSourceProperty);
        set => SetValue(MenuItemsSourceProperty, value);
    }

    static TabControlEx()
    {
        // A new MenuItemsSource makes the control measure again.
        AffectsMeasure<TabControlEx>(new[] { MenuItemsSourceProperty });
    }

    public double TabStripWidth
    {
        get => GetValue(TabStripWidthProperty);
        set => SetValue(TabStripWidthProperty, value);

    }

    public double TabStripMinWidth
    {
        get => GetValue(TabStripMinWidthProperty);
        set => SetValue(TabStripMinWidthProperty, value);
    }

    /// <summary>
    /// The first column of the template grid; null until a template with that grid is applied.
    /// </summary>
    private ColumnDefinition? stripColumn;
    private IDisposable? widthSub;
    private IDisposable? minWidthSub;

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);

        var grid = e.NameScope.Find<Grid>("PART_MainGrid");

        if (grid is null || grid.ColumnDefinitions.Count < 1)
            return;

        stripColumn = grid.ColumnDefinitions[0];

        UpdateStripColumn();

        // Disposing the earlier subscriptions keeps a reapplied template from adding a second pair
        // of handlers.
        widthSub?.Dispose();
        minWidthSub?.Dispose();

        widthSub = this.GetObservable(TabStripWidthProperty)
            .Subscribe(new AnonymousObserver<double>(_ => UpdateStripColumn()));

        minWidthSub = this.GetObservable(TabStripMinWidthProperty)
            .Subscribe(new AnonymousObserver<double>(_ => UpdateStripColumn()));
    }

    private void UpdateStripColumn()
    {
        if (stripColumn is null)
            return;

        // The width is a fixed pixel size. The grid still honours MinWidth, so a TabStripWidth of
        // 10 with a minimum of 20 gives a 20-pixel column.
        stripColumn.Width = new GridLength(TabStripWidth, GridUnitType.Pixel);
        stripColumn.MinWidth = TabStripMinWidth;
    }
}
