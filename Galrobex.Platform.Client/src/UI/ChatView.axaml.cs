/*
 * Connects the chat list's scroll position to the view model and carries out scroll-to-end
 * requests. When the list box template is applied, it captures the template's scroll viewer. From
 * then on, every scroll change of the list reports to the view model how far the offset lies from
 * the bottom, and a list that shows its end keeps it while its content and size change.
 * Enter in the prompt box goes to the view model, which decides whether the key press is consumed.
 * Scroll requests arrive through the messenger subscription made in the constructor and run on the
 * UI thread.
 */
using System.Collections.Specialized;

using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Threading;

using Calcium;
using Calcium.Messaging;
using Calcium.Services;

using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.UI;

public partial class ChatView : UserControl, IMessageSubscriber<ScrollToEndMessage>
{
    /// <summary>
    /// Stays null until the list box template is applied, so every use checks it and scroll
    /// requests arriving earlier do nothing.
    /// </summary>
    private ScrollViewer? scrollViewer = null;

    public ChatView()
    {
        this.InitializeComponent();

        if (Galrobex.Shell.UIEnvironment.DesignTime)
            this.DataContext = new ChatVM();

        messageListBox.TemplateApplied += MessageListBox_TemplateApplied;

        Dependency.Resolve<IMessenger>().Subscribe(this);
    }

    private bool shouldScrollToEnd = true;

    private void MessageListBox_TemplateApplied(object? sender, TemplateAppliedEventArgs e)
    {
        scrollViewer = e.NameScope.Get<ScrollViewer>("PART_ScrollViewer");

        if (scrollViewer == null) return;

        scrollViewer.ScrollChanged += MessageListBox_ScrollChanged;
    }

    private void MessageListBox_ScrollChanged(object? sender, ScrollChangedEventArgs e)
    {
        // The bubbles' text boxes have scroll viewers of their own, whose changes bubble up here.
        if (scrollViewer == null || e.Source != scrollViewer) return;

        // A list that showed its end keeps it when its content or size changes: a new
        // bubble gets its height after it is added, the prompt box takes room as it grows, and a
        // view shown again starts at the top.
        if (shouldScrollToEnd && (e.ExtentDelta.Y != 0 || e.ViewportDelta.Y != 0))
        {
            scrollViewer.ScrollToEnd();
            return;
        }

        // Zero at the bottom, negative above it: with offset 300, extent 1000 and viewport 600,
        // the result is 300 - 400 = -100.
        double distanceFromScrollEnd = scrollViewer.Offset.Y - (scrollViewer.Extent.Height - scrollViewer.Viewport.Height);
        shouldScrollToEnd = distanceFromScrollEnd >= 0;

        if (ViewModel != null)
            ViewModel.ScrolledDistanceFromBottom = distanceFromScrollEnd;
    }

    protected ChatVM? ViewModel => (ChatVM?)this.DataContext;

    private void PromptBox_OnEnterPressed(object? sender, PromptEnterPressedEventArgs e)
    {
        // The event is marked handled only when the view model returns true; otherwise the prompt
        // box gets the key unhandled.
        if (ViewModel?.ProcessEnterPressed() ?? false)
            e.Handled = true;
    }

    private void MessageListBox_OnDataContextChanged(object? sender, EventArgs e)
    {
        if ((sender as ItemsControl)?.ItemsSource is INotifyCollectionChanged source)
        {
            // Removing before adding keeps one subscription even when both Loaded and
            // DataContextChanged reach the same source.
            source.CollectionChanged -= HandleListBoxCollectionChanged;
            source.CollectionChanged += HandleListBoxCollectionChanged;
        }
    }

    private void HandleListBoxCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
    }

    private void MessageListBox_OnUnloaded(object? sender, RoutedEventArgs e)
    {
        if ((sender as ItemsControl)?.ItemsSource is INotifyCollectionChanged source)
            source.CollectionChanged -= HandleListBoxCollectionChanged;
    }

    private void MessageListBox_OnLoaded(object? sender, RoutedEventArgs e)
    {
        if ((sender as ItemsControl)?.ItemsSource is INotifyCollectionChanged source)
        {
            source.CollectionChanged -= HandleListBoxCollectionChanged;
            source.CollectionChanged += HandleListBoxCollectionChanged;
        }
    }

    private void MessageListBox_OnSizeChanged(object? sender, SizeChangedEventArgs e)
    {
    }

    Task IMessageSubscriber<ScrollToEndMessage>.ReceiveMessageAsync(ScrollToEndMessage message)
    {
        try
        {
            // Invoke runs the scroll synchronously on the UI thread, so any exception is caught
            // here and returned as a faulted task instead of being thrown.
            Dispatcher.UIThread.Invoke(() => scrollViewer?.ScrollToEnd());
        }
        catch (Exception ex)
        {
            return Task.FromException(ex);
        }

        return Task.CompletedTask;
    }
}
