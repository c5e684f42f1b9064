/*
 * Base view model for shell views. It computes Title from a supplied function on every read and
 * lets Header default to Title. It reports Busy through a BusyTracker. When a UI culture change
 * message arrives, it re-raises Title and Header so localized titles refresh. It also publishes
 * activation requests and cleans up when removed from a region.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.SettingsModel.Messages;

namespace Galrobex.Shell.UI;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public abstract class ShellViewModelBase : ViewModelBase, IShellViewModel, IRegionItem, IMessageSubscriber<UICultureChangeMessage>
{
	object header;
	Func<string> titleFunc;
	bool busy;

	protected ShellViewModelBase()
		: this(null)
	{
	}

	/// <summary>
	/// Resolved on first use of Log, not at construction.
	/// </summary>
	private readonly Lazy<ILog> log = new(() =>
	{
		return Dependency.Resolve<ILog>();
	});

	public virtual Guid Id { get; protected set; } = Guid.NewGuid();

	protected ShellViewModelBase(Func<string> titleFunc)
	{
		// The tracker gets a getter and a setter over busy, so it is the tracker that changes
		// Busy, whose setter is private.
		BusyTracker =
			new BusyTracker(() => busy,
							b =>
							{
								Busy = b;
							});
		this.titleFunc = titleFunc;
	}

	/// <summary>
	/// Gets the Header display value.
	/// </summary>
	public object Header
	{
		// Falls back to Title while no header is set, or after the header is set back to null.
		get => header ?? Title;
		set => Set(ref header, value);
	}

	/// <summary>
	/// Gets the Title.
	/// </summary>
	public string Title
	{
		get { return titleFunc?.Invoke(); }
	}

	/// <summary>
	/// Gets or sets a function that retrieves the localized Title for this instance.
	/// Regenerates Title.
	/// </summary>
	public Func<string> TitleFunc
	{
		get { return titleFunc; }
		set
		{
			// Title and Header notifications are raised only when the function actually changed.
			if (Set(ref titleFunc, value) == AssignmentResult.Success)
			{
				OnPropertyChanged(nameof(Title));
				OnPropertyChanged(nameof(Header));
			}
		}
	}

	public virtual Task ReceiveMessageAsync(UICultureChangeMessage message)
	{
		OnPropertyChanged(nameof(Title));
		OnPropertyChanged(nameof(Header));
		return Task.CompletedTask;
	}

	protected ILog Log => log.Value;

	protected BusyTracker BusyTracker { get; }

	/// <summary>
	/// Gets whether any tasks are pending.
	/// </summary>
	public bool Busy
	{
		get { return busy; }
		private set { Set(ref busy, value); }
	}

	public void RequestActivation()
	{
		Messenger.PublishOnThreadPool(new ViewActivationRequest(this));
	}

	protected IDialogService DialogService
	{
		get { return Dependency.Resolve<IDialogService>(); }
	}

	public virtual void OnRemovingFromRegion()
	{
		CleanUp();
	}
}
