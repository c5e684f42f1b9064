/*
 * Declares a command attached property and a matching parameter property, both registered with
 * TextBox as the host type. The static accessors only store and read the values. Nothing here
 * invokes the command, so whatever reads these properties decides when it runs.
 */
using Avalonia;
using Avalonia.Controls;
using System.Windows.Input;

namespace Galrobex.Platform.UI;

public class CopyBehavior
{
	public static readonly AttachedProperty<ICommand> CopyCommandProperty =
		AvaloniaProperty.RegisterAttached<AvaloniaObject, TextBox, ICommand>("CopyCommand");

	public static void SetCopyCommand(AvaloniaObject element, ICommand value)
	{
		element.SetValue(CopyCommandProperty, value);
	}

	public static ICommand GetCopyCommand(AvaloniaObject element)
	{
		return element.GetValue(CopyCommandProperty);
	}


	/// <summary>
	/// Paired with the command above. Like it, this property reads as null until a value is set.
	/// </summary>
	public static readonly AttachedProperty<object> CopyCommandParameterProperty =
		AvaloniaProperty.RegisterAttached<AvaloniaObject, TextBox, object>("CopyCommandParameter");

	public static void SetCopyCommandParameter(AvaloniaObject element, object value)
	{
		element.SetValue(CopyCommandParameterProperty, value);
	}

	public static object GetCopyCommandParameter(AvaloniaObject element)
	{
		return element.GetValue(CopyCommandParameterProperty);
	}

}
