/*
 * Lets markup attach a command to any input element so that it runs when the element is tapped,
 * the single-tap counterpart of DoubleClick.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace Galrobex.Platform.UI;

public static class Click
{
	public static readonly AttachedProperty<ICommand> CommandProperty = AvaloniaProperty.RegisterAttached<Interactive, ICommand>(
		"Command", typeof( Click ) );

	public static void SetCommand( AvaloniaObject element, ICommand value ) => element.SetValue( CommandProperty, value );
	public static ICommand GetCommand( AvaloniaObject element ) => element.GetValue( CommandProperty );

	static Click()
	{
		CommandProperty.Changed.Subscribe( OnCommandChanged );
	}

	private static void OnCommandChanged( AvaloniaPropertyChangedEventArgs e )
	{
		if ( e.Sender is not InputElement element )
			return;

		element.Tapped -= OnTapped;

		if ( e.NewValue is ICommand )
			element.Tapped += OnTapped;
	}

	private static void OnTapped( object? sender, TappedEventArgs e )
	{
		if ( sender is not AvaloniaObject element )
			return;

		var command = GetCommand( element );

		if ( command?.CanExecute( null ) == true )
			command.Execute( null );
	}
}
