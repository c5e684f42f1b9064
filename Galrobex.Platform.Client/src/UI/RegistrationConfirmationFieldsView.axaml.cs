/*
 * Takes keyboard focus when the view joins the visual tree, so Ctrl+V reaches its key handler. On
 * that shortcut it reads clipboard text asynchronously through the resolved ISafeExecutor. Any
 * non-blank text goes to the data context as an IPastedTextHandler.
 */
using Avalonia.Input;
using Calcium;
using Galrobex.Shell.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input.Platform;

namespace Galrobex.Platform.UI;

public partial class RegistrationConfirmationFieldsView : UserControl
{
	#region Constructor

	/// <summary> Constructor. </summary>
	public RegistrationConfirmationFieldsView()
	{
		InitializeComponent();
		AttachedToVisualTree += HandleAttachedToVisualTree;
	}

	#endregion

	private void HandleAttachedToVisualTree(object? sender, VisualTreeAttachmentEventArgs e)
	{
		// Focusable is set before Focus() because an unfocusable control cannot take focus.
		Focusable = true;
		Focus();
	}

	private void InputElement_OnKeyDown(object sender, KeyEventArgs e)
	{
		// Only Control alone matches, so Ctrl+Shift+V is ignored.
		if (e.KeyModifiers == KeyModifiers.Control && e.Key == Key.V)
		{
			Dependency.Resolve<ISafeExecutor>().ExecuteSafelyAsync(HandlePaste).NoSync();
		}
	}

	#region HandlePaste

	private async Task HandlePaste()
	{
		var clipboard = TopLevel.GetTopLevel(this)?.Clipboard;
		if (clipboard != null)
		{
			var text = await clipboard.TryGetTextAsync();
			if (!string.IsNullOrWhiteSpace(text))
			{
				((IPastedTextHandler?)DataContext)?.HandleTextPasted(text);
			}
		}
	}

	#endregion
}
