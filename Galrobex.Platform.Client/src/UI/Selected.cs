/*
 * Lets markup attach a command to a selecting items control so that it runs whenever the selection
 * changes. Setting the attached command fires a static change handler that hooks SelectionChanged.
 * On each change, the handler reads the command and its parameter from the control and executes
 * only if CanExecute allows. When no parameter is set, the SelectionChangedEventArgs is passed
 * instead, which carries the added and removed items.
 */
using System;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Galrobex.Platform.UI
{
	public static class Selected
	{
		#region Dependency properties

		// ReSharper disable InconsistentNaming
		public static readonly AttachedProperty<ICommand>? CommandProperty = AvaloniaProperty.RegisterAttached< SelectingItemsControl, ICommand >(
			"Command", typeof( Selected ) );

		public static readonly AttachedProperty<object?>? CommandParameterProperty = AvaloniaProperty.RegisterAttached< SelectingItemsControl, object >(
			"CommandParameter", typeof( Selected ) );
		// ReSharper restore InconsistentNaming

		public static void SetCommand( AvaloniaObject element, ICommand value ) => element.SetValue( CommandProperty, value );
		public static ICommand GetCommand( AvaloniaObject element ) => element.GetValue( CommandProperty );

		public static void SetCommandParameter( AvaloniaObject element, object? value ) => element.SetValue( CommandParameterProperty, value );
		public static object? GetCommandParameter( AvaloniaObject element ) => element.GetValue( CommandParameterProperty );

		static Selected()
		{
			CommandProperty.Changed.Subscribe( OnCommandChanged );
		}

		#endregion

		#region Private methods

		private static void OnCommandChanged( AvaloniaPropertyChangedEventArgs e )
		{
			// Only a SelectingItemsControl gets wired. On any other element the value is stored
			// but never acted on.
			if ( e.Sender is not SelectingItemsControl element )
				return;

			// Unsubscribing first keeps a replaced command from double-subscribing, and leaves the
			// control unhooked once the command is cleared.
			element.SelectionChanged -= OnSelectionChanged;

			if ( e.NewValue is ICommand )
				element.SelectionChanged += OnSelectionChanged;
		}

		private static void OnSelectionChanged( object? sender, SelectionChangedEventArgs e )
		{
			if ( sender is not AvaloniaObject element )
				return;

			var command			 = GetCommand( element );
			var commandParameter = GetCommandParameter( element ) ?? e;

			// A null command, or a false CanExecute, makes the selection change do nothing.
			if ( command?.CanExecute( commandParameter ) == true )
				command.Execute( commandParameter );
		}

		#endregion
	}
}
