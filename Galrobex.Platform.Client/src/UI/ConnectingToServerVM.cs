/*
 * Busy view model shown while connecting: it enters the busy state on construction and leaves it
 * on Dispose; the address and the cancel command must be supplied and cannot be null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Galrobex.ComponentModel;

namespace Galrobex.Platform.UI;

public class ConnectingToServerVM : VMBase, IDisposable
{
	IDisposable? busyScope;
	string serverUrl;
	ICommand cancelConnectionCommand;


	public ConnectingToServerVM()
	{
		busyScope = BusyTracker.EnterBusy();
	}

	public void Dispose()
	{
		// Clearing the scope after disposing it makes repeated Dispose calls harmless.
		busyScope?.Dispose();
		busyScope = null;
	}

	[MemberNotNull(nameof(serverUrl))]
	public required string ServerUrl
	{
		get => serverUrl;
		set => Set(ref serverUrl, value ?? throw new ArgumentNullException(nameof(value)));
	}

	[MemberNotNull(nameof(cancelConnectionCommand))]
	public required ICommand CancelConnectionCommand
	{
		get => cancelConnectionCommand;
		set => Set(ref cancelConnectionCommand, value ?? throw new ArgumentNullException(nameof(value)));
	}
}
