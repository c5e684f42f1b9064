/*
 * Binds one swappable style class to a control through an attached string property; each change
 * removes the old class and adds the new one.
 */
using Avalonia;
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public class ClassBinder {
	public static string GetClass(Control control) => control.GetValue(ClassProperty);

	public static void SetClass(Control control, string value) => control.SetValue(ClassProperty, value);

	static ClassBinder() {
		void AddOrRemoveLocal(Control control, AvaloniaPropertyChangedEventArgs args) {
			if (args.OldValue is string oldClass && !string.IsNullOrWhiteSpace(oldClass))
				control.Classes.Remove(oldClass);

			if (args.NewValue is string newClass && !string.IsNullOrWhiteSpace(newClass))
				control.Classes.Add(newClass);
		}

		// Static field initializers run before this body, so ClassProperty is already registered
		// even though it is declared later.
		ClassProperty.Changed.AddClassHandler<Control>(AddOrRemoveLocal);
	}

	public static readonly AttachedProperty<string> ClassProperty =
		AvaloniaProperty.RegisterAttached<ClassBinder, Control, string>("Class");
}
