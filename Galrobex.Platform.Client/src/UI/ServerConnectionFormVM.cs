/*
 * Form for entering a server address: ServerUrl is validated by the URL policy and the connect
 * callback given to the constructor receives the address only when validation of all properties
 * finds no errors. ConnectCommand's enabled state is re-queried whenever ServerUrl changes and
 * follows HasErrors.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.ComponentModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class ServerConnectionFormVM : ValidatingVMBase
{
	readonly Action<string> connect;
	readonly UrlPolicy urlPolicy;

	AsyncUICommand connectCommand;

	string serverUrl = String.Empty;

	public ServerConnectionFormVM(Action<string> connect, Platform.Localizability.IResourceResolver resolver) : base()
	{
		// The callback is required; a null argument throws at construction.
		this.connect = connect ?? throw new ArgumentNullException(nameof(connect));
		urlPolicy = new(resolver);

		DataErrorNotifier.AddValidationProperty(nameof(ServerUrl), () => ServerUrl);
		PropertyChanged += HandlePropertyChanged;
	}
	void HandlePropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(ServerUrl) )
		{
			ConnectCommand.Refresh();
		}
	}

	[MemberNotNull(nameof(serverUrl))]
	public required string ServerUrl
	{
		get => serverUrl;
		set
		{
			// Null is rejected, so serverUrl is never null; the empty string is the starting
			// value.
			ArgumentNullException.ThrowIfNull(value);
			Set(ref serverUrl, value);
		}
	}
	public AsyncUICommand ConnectCommand => connectCommand ??= new(ConnectAsync, IsConnectEnabledAsync)
	{
		TextFunc = _ => Task.FromResult(LocalizedResources.ShellResources.Global_Connect)
	};
	Task<bool> IsConnectEnabledAsync(object? arg)
	{
		return Task.FromResult(!HasErrors);
	}

	public Boolean ConnectVisible => false;
	async Task ConnectAsync(object? arg)
	{
		// All registered properties are validated again before connecting, so the callback never
		// receives an address that fails the policy.
		await ValidateAllAsync();
		if (HasErrors) { return; }
		connect(serverUrl);
	}
	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		try
		{
			if (propertyName == nameof(ServerUrl))
			{
				if (!urlPolicy.IsValid(value?.ToString(), out var errors))
				{
					return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
				}
			}
			return base.ValidateAsync(propertyName, value);
		}
		catch (Exception ex)
		{
			// Exceptions from the policy are returned as a faulted task instead of thrown
			// synchronously, so callers see them when they await.
			return Task.FromException<ValidationCompleteEventArgs>(ex);
		}
	}
}
