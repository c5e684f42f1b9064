/*
 * Attached properties give a control a copy command. Setting the description or the parameter on a
 * control that has no command installs a default command. When executed, that command copies the
 * parameter's text, or else the control's own text, through CopyToClipboardCommandFactory. A
 * CopyCommand set beforehand stays in place.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Calcium;
using Calcium.UIModel.Input;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Shell.UI;

public class CopyBehavior
{
	public static readonly AttachedProperty<ICommand> CopyCommandProperty
		= AvaloniaProperty.RegisterAttached<AvaloniaObject, Control, ICommand>(
			"CopyCommand"
		);

	public static readonly AttachedProperty<object> CopyCommandParameterProperty
		= AvaloniaProperty.RegisterAttached<AvaloniaObject, Control, object>(
			"CopyCommandParameter"
		);

	public static readonly AttachedProperty<string> CopyContentDescriptionProperty
		= AvaloniaProperty.RegisterAttached<AvaloniaObject, Control, string>(
			"CopyContentDescription"
		);

	public static void SetCopyCommand(AvaloniaObject element, ICommand value)
	{
		element.SetValue(CopyCommandProperty, value);
	}

	public static ICommand GetCopyCommand(AvaloniaObject element)
	{
		return element.GetValue(CopyCommandProperty);
	}

	public static void SetCopyCommandParameter(AvaloniaObject element, object value)
	{
		element.SetValue(CopyCommandParameterProperty, value);
	}

	public static object GetCopyCommandParameter(AvaloniaObject element)
	{
		return element.GetValue(CopyCommandParameterProperty);
	}

	public static string GetCopyContentDescription(AvaloniaObject element)
	{
		return element.GetValue(CopyContentDescriptionProperty);
	}

	public static void SetCopyContentDescription(AvaloniaObject element, string text)
	{
		element.SetValue(CopyContentDescriptionProperty, text);
	}

	/// <summary>
	/// Only description and parameter changes are watched, so setting CopyCommand alone installs
	/// nothing; whichever of the two is set first creates the default command.
	/// </summary>
	static CopyBehavior()
	{
		CopyContentDescriptionProperty.Changed.AddClassHandler<Control>(OnCopyContentDescriptionChanged);
		CopyCommandParameterProperty.Changed.AddClassHandler<Control>(OnCopyCommandParameterChanged);
	}

	private static void OnCopyCommandParameterChanged(Control control, AvaloniaPropertyChangedEventArgs args)
	{
		// If the user hasn't provided a command, create a sensible default on first parameter change.
		// This gives you an "automatic" copy behaviour without requiring every control to declare it.
		if (GetCopyCommand(control) is null)
		{
			ICommand command = CreateDefaultCommand(control);
			SetCopyCommand(control, command);
		}
	}

	private static void OnCopyContentDescriptionChanged(Control control, AvaloniaPropertyChangedEventArgs args)
	{
		if (GetCopyCommand(control) is null)
		{
			ICommand command = CreateDefaultCommand(control);
			SetCopyCommand(control, command);
		}
	}

	/// <summary>
	/// The command captures the control and reads the parameter and description at execution time
	/// rather than at creation, so later changes to either still take effect. A non-null parameter
	/// wins over the control's text, and a null or empty result copies nothing. A new factory is
	/// built on every execution.
	/// </summary>
	private static ICommand CreateDefaultCommand(Control control)
	{
		return new ActionCommand<object>(
			_ =>
			{
				string text = GetCopyCommandParameter(control)?.ToString() ?? ExtractControlText(control);

				if (string.IsNullOrEmpty(text))
				{
					return;
				}

				var factory = new CopyToClipboardCommandFactory(
					GetCopyContentDescription(control) ?? ShellResources.Clipboard_DefaultClipboardContentDescription);

				factory.CopyToClipboardCommand.Execute(text);
			});
	}

	/// <summary>
	/// A TextBox without text and a ContentControl without content give empty text. A TextBlock's
	/// text is returned as is and may be null. Any other control gives null. Each of these empty
	/// cases makes the command do nothing.
	/// </summary>
	private static string? ExtractControlText(Control control)
	{
		// A small set of reasonable defaults. If you have other custom controls, extend here
		// or set CopyCommandParameter explicitly.
		if (control is TextBox textBox)
		{
			return textBox.Text ?? string.Empty;
		}

		if (control is TextBlock textBlock)
		{
			return textBlock.Text;
		}

		if (control is ContentControl contentControl)
		{
			return contentControl.Content?.ToString() ?? string.Empty;
		}

		return null;
	}
}
