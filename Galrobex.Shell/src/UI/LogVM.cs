/*
 * Collects log messages into an observable list for display and offers a command that empties it.
 * Each message arrives through the subscriber method, which posts the add to a lazily resolved
 * synchronization context instead of changing the list on the caller's thread. The clear command
 * is built on first access and can run only while the view model is not busy.
 */
using Calcium;
using Avalonia;
using Avalonia.Themes.Fluent;
using Calcium.Messaging;
using Calcium.Concurrency;
using System.Collections.ObjectModel;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Shell.Localizability.LocalizedResources;
using System.Threading.Tasks;
using System;

namespace Galrobex.Shell.UI
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class LogVM : ShellViewModelBase, IMessageSubscriber<Galrobex.Shell.Logging.AppendLogMessage>
	{
		public ObservableCollection<Galrobex.Shell.Logging.AppendLogMessage> LogMessages { get; } = new ObservableCollection<Galrobex.Shell.Logging.AppendLogMessage>();

		public LogVM()
			: base(() => ShellResources.LogView_Title)
		{
		}
		
		Task IMessageSubscriber<Galrobex.Shell.Logging.AppendLogMessage>.ReceiveMessageAsync(Galrobex.Shell.Logging.AppendLogMessage message)
		{
			// The returned task is already complete and does not wait for the posted add, so a
			// sender cannot await the message reaching the list.
			this.synchronizationContext.Value.Post(() =>
				this.LogMessages.Add(message));
			return Task.CompletedTask;
		}

		/// <summary>
		/// Resolved on the first message rather than at construction, so the context need only be
		/// registered by the time a message arrives.
		/// </summary>
		private readonly Lazy<ISynchronizationContext> synchronizationContext = new Lazy<ISynchronizationContext>(() =>
			Dependency.Resolve<ISynchronizationContext>());

		private AsyncUICommand clearCommand = null;
		public AsyncUICommand ClearCommand
		{
			get
			{
				// Created once on first get and reused afterwards; its icon name and localized
				// menu text are set here.
				if (this.clearCommand is null)
					this.clearCommand = new AsyncUICommand(this.ClearAsync, this.CanClearAsync)
					{
						IconCharacter = MaterialIconKind.FilterRemove.ToString(),
						TextFunc = (_) =>
							Task.FromResult(ShellResources.LogView_ClearLogMenuItem)
					};
				return this.clearCommand;
			}
		}

		private Task<bool> CanClearAsync(object arg)
		{
			try
			{
				bool canClear = true;
				// canClear is always true here, so the result depends only on Busy.
				return Task.FromResult(!this.Busy && canClear);
			}
			catch (Exception exc)
			{
				return Task.FromException<bool>(exc);
			}
		}

		/// <summary>
		/// Any exception from clearing is returned as a faulted task rather than thrown, matching
		/// CanClearAsync.
		/// </summary>
		private Task ClearAsync(object obj)
		{
			try
			{
				this.LogMessages.Clear();
			}
			catch (Exception exc)
			{
				return Task.FromException(exc);
			}
			return Task.CompletedTask;
		}
	}
}
