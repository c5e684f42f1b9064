/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * Commands for bindings. A UI command also carries its text, icon and visibility, each given as a
 * value or a function of the command parameter; Refresh re-reads the functions and raises
 * PropertyChanged and CanExecuteChanged for what changed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Calcium.ComponentModel;

namespace Calcium.UIModel.Input
{
	public interface IUICommand : ICommand, INotifyPropertyChanged
	{
		string? Text { get; }

		string? IconCharacter { get; }

		string? IconFont { get; }

		bool Visible { get; }

		bool Enabled { get; }

		bool IsChecked { get; }

		void Refresh(object? parameter = null);
	}

	/// <summary>The shared state of a UI command; subclasses decide how values are computed.</summary>
	public abstract class UICommandBase : ObservableBase, IUICommand
	{
		string? text;
		string? iconCharacter;
		string? iconFont;
		bool visible = true;
		bool enabled = true;
		bool isChecked;

		public event EventHandler? CanExecuteChanged;

		public string? Text { get => text; init => text = value; }

		public string? IconCharacter { get => iconCharacter; init => iconCharacter = value; }

		public string? IconFont { get => iconFont; init => iconFont = value; }

		public bool Visible { get => visible; protected set => Set(ref visible, value); }

		public bool Enabled
		{
			get => enabled;
			protected set
			{
				if (Set(ref enabled, value) == AssignmentResult.Success)
					RaiseCanExecuteChanged();
			}
		}

		public bool IsChecked { get => isChecked; set => Set(ref isChecked, value); }

		protected void SetText(string? value) => Set(ref text, value, nameof(Text));

		protected void SetIconCharacter(string? value) => Set(ref iconCharacter, value, nameof(IconCharacter));

		public bool CanExecute(object? parameter) => Enabled;

		public abstract void Execute(object? parameter);

		public abstract void Refresh(object? parameter = null);

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}

	public class UICommand : UICommandBase
	{
		readonly Action<object?> execute;
		readonly Func<object?, bool>? canExecute;
		Func<object?, string>? textFunc;
		Func<object?, string>? iconCharacterFunc;
		Func<object?, bool>? isVisibleFunc;

		public UICommand(Action<object?> execute, Func<object?, bool>? canExecute = null)
		{
			this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
			this.canExecute = canExecute;
			Refresh();
		}

		public Func<object?, string>? TextFunc { get => textFunc; init { textFunc = value; Refresh(); } }

		public Func<object?, string>? IconCharacterFunc { get => iconCharacterFunc; init { iconCharacterFunc = value; Refresh(); } }

		public Func<object?, bool>? IsVisibleFunc { get => isVisibleFunc; init { isVisibleFunc = value; Refresh(); } }

		public override void Execute(object? parameter) => execute(parameter);

		public override void Refresh(object? parameter = null)
		{
			if (textFunc != null)
				SetText(textFunc(parameter));
			if (iconCharacterFunc != null)
				SetIconCharacter(iconCharacterFunc(parameter));
			if (isVisibleFunc != null)
				Visible = isVisibleFunc(parameter);
			Enabled = canExecute?.Invoke(parameter) ?? true;
		}
	}

	/// <summary>A UI command whose work, enablement, text and visibility are asynchronous.</summary>
	public class AsyncUICommand : UICommandBase
	{
		readonly Func<object?, Task> execute;
		readonly Func<object?, Task<bool>>? isEnabledAsync;
		Func<object?, Task<string>>? textFunc;
		Func<object?, Task<bool>>? isVisibleFunc;

		public AsyncUICommand(Func<object?, Task> execute, Func<object?, Task<bool>>? canExecute = null)
		{
			this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
			this.isEnabledAsync = canExecute;
			Refresh();
		}

		public Func<object?, Task<string>>? TextFunc { get => textFunc; init { textFunc = value; Refresh(); } }

		public Func<object?, Task<bool>>? IsVisibleFunc { get => isVisibleFunc; init { isVisibleFunc = value; Refresh(); } }

		public override async void Execute(object? parameter)
		{
			try
			{
				await ExecuteAsync(parameter);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine($"Command failed: {ex}");
			}
		}

		public Task ExecuteAsync(object? parameter) => execute(parameter);

		public override async void Refresh(object? parameter = null)
		{
			try
			{
				await RefreshAsync(parameter);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine($"Command refresh failed: {ex}");
			}
		}

		public async Task RefreshAsync(object? parameter = null)
		{
			if (textFunc != null)
				SetText(await textFunc(parameter));
			if (isVisibleFunc != null)
				Visible = await isVisibleFunc(parameter);
			Enabled = isEnabledAsync == null || await isEnabledAsync(parameter);
		}
	}

	/// <summary>An asynchronous UI command whose parameter is of a known type.</summary>
	public class AsyncUICommand<T> : AsyncUICommand
	{
		public AsyncUICommand(Func<T, Task> execute, Func<T, Task<bool>>? isEnabledAsync = null)
			: base(p => execute((T)p!), isEnabledAsync == null ? null : p => isEnabledAsync((T)p!))
		{
		}
	}

	/// <summary>A plain command over an action.</summary>
	public class ActionCommand : ICommand
	{
		readonly Action<object?> action;
		readonly Func<object?, bool>? canExecute;

		public ActionCommand(Action<object?> action, Func<object?, bool>? canExecute = null)
		{
			this.action = action ?? throw new ArgumentNullException(nameof(action));
			this.canExecute = canExecute;
		}

		public event EventHandler? CanExecuteChanged;

		public bool CanExecute(object? parameter) => canExecute?.Invoke(parameter) ?? true;

		public void Execute(object? parameter) => action(parameter);

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}

	public class ActionCommand<T> : ActionCommand
	{
		public ActionCommand(Action<T> action, Func<T, bool>? canExecute = null)
			: base(p => action((T)p!), canExecute == null ? null : p => canExecute((T)p!))
		{
		}
	}

	/// <summary>A command over an asynchronous action.</summary>
	public class AsyncActionCommand : AsyncActionCommand<object?>
	{
		public AsyncActionCommand(Func<object?, Task> execute, Func<object?, Task<bool>>? canExecute = null)
			: base(execute, canExecute)
		{
		}
	}

	/// <summary>A command over an asynchronous action with a typed parameter.</summary>
	public class AsyncActionCommand<T> : ICommand
	{
		readonly Func<T, Task> executeFunc;
		readonly Func<T, Task<bool>>? canExecuteFunc;
		bool enabled = true;

		public AsyncActionCommand(Func<T, Task> executeFunc, Func<T, Task<bool>>? canExecuteFunc = null)
		{
			this.executeFunc = executeFunc ?? throw new ArgumentNullException(nameof(executeFunc));
			this.canExecuteFunc = canExecuteFunc;
		}

		public event EventHandler? CanExecuteChanged;

		public bool Enabled => enabled;

		public bool CanExecute(object? parameter) => enabled;

		public async void Execute(object? parameter)
		{
			try
			{
				await executeFunc((T)parameter!);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine($"Command failed: {ex}");
			}
		}

		public async void Refresh(object? parameter = null)
		{
			bool value = canExecuteFunc == null || await canExecuteFunc((T)parameter!);
			if (value != enabled)
			{
				enabled = value;
				CanExecuteChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
