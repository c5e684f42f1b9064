/*
 * Lets markup attach a command to any input element so that it runs when the element is
 * double-tapped. Setting the attached command fires a static change handler that wires the
 * element's DoubleTapped event. On each double-tap, the handler reads the command and its
 * parameter back from that same element and executes the command only if CanExecute allows it.
 */
using System;
using System.Windows.Input;
using Avalonia;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace Galrobex.Platform.UI
{
	public static class DoubleClick
	{
		#region Dependency properties

		// ReSharper disable InconsistentNaming
		public static readonly AttachedProperty<ICommand> CommandProperty = AvaloniaProperty.RegisterAttached<Interactive, ICommand>(
			"Command", typeof( DoubleClick ) );

		public static readonly AttachedProperty<object?> CommandParameterProperty = AvaloniaProperty.RegisterAttached<Interactive, object>(
			"CommandParameter", typeof( DoubleClick ) );
		// ReSharper restore InconsistentNaming

		public static void SetCommand( AvaloniaObject element, ICommand value ) => element.SetValue( CommandProperty, value );
		public static ICommand GetCommand( AvaloniaObject element ) => element.GetValue( CommandProperty );

		public static void SetCommandParameter( AvaloniaObject element, object? value ) => element.SetValue( CommandParameterProperty, value );
		public static object? GetCommandParameter( AvaloniaObject element ) => element.GetValue( CommandParameterProperty );

		static DoubleClick()
		{
			// This runs once, when the type is first used, so every change of the attached command
			// on any element goes through OnCommandChanged.
			CommandProperty.Changed.Subscribe( OnCommandChanged );
		}

		#endregion

		#region Private methods

		private static void OnCommandChanged( AvaloniaPropertyChangedEventArgs e )
		{
			if ( e.Sender is not InputElement element )
				return;

			// Detaching first means replacing the command never adds the handler twice, and
			// setting the command to null leaves the element unhooked.
			element.DoubleTapped -= OnPointerPressed;

			if ( e.NewValue is ICommand )
				element.DoubleTapped += OnPointerPressed;
		}

		private static void OnPointerPressed( object? sender, TappedEventArgs e )
		{
			if ( sender is not AvaloniaObject element )
				return;

			var command          = GetCommand( element );
			var commandParameter = GetCommandParameter( element );

			// A null command, or a false CanExecute, makes the double-tap do nothing.
			if ( command?.CanExecute( commandParameter ) == true )
				command.Execute( commandParameter );
		}

		#endregion
	}
}
