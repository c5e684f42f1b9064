/*
 * Exposes an endpoint memento's third-party model name for editing and raises a change
 * notification only when the value actually changes. The policies are resolved from the dependency
 * container on first use, and GetApiKeyPolicy is the member here that touches them. Validation
 * adds no rules of its own and defers entirely to the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Calcium;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.UI.HttpModelEditing;
using Galrobex.Platform.UI.ModelUI;

namespace Galrobex.Platform.UI;

/// <summary>
/// Manages data for a model to a third-party local or hosted server. The third-party server provides an interface
/// identical to that of OpenAI's API service, so the same components here can also be used to connect to OpenAI's services.
/// </summary>
public class EndpointAzureVM : ValidatingVMBase, IEndpointConfiguration, IHttpModelPoliciesProvider
{
    /// <summary>
    /// Setters write straight into this memento object, so the caller that passed it in sees every
    /// edit.
    /// </summary>
    private EndpointAzureMemento model;

    public override async Task<Calcium.UIModel.Validation.ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        return await base.ValidateAsync(propertyName, value);
    }

    public IPolicy<string> GetApiKeyPolicy() => policies.Value.ApiKeyPolicy;

    public int ThirdPartyModelNameMaxLength => int.MaxValue - 10;

    public EndpointAzureMemento BackingModel
    {
        get => model;
        set
        {
            if (model != value)
            {
                model = value;
                // An empty property name tells bindings that every property may have changed,
                // because all of them read from the memento.
                OnPropertyChanged(string.Empty);
            }
        }
    }

    /// <summary>
    /// Resolution is deferred until Value is first read, so building this view model needs no
    /// policies registered yet.
    /// </summary>
    private readonly Lazy<EndpointAzureOpenAIPolicies> policies = new(() => Calcium.Dependency.Resolve<EndpointAzureOpenAIPolicies>());

    [SetsRequiredMembers]
    public EndpointAzureVM(EndpointAzureMemento model)
    {
        this.model = model;
        OnInstantiated();
    }

    [SetsRequiredMembers]
    public EndpointAzureVM(EndpointAzureMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
        OnInstantiated();
    }

    /// <summary>
    /// Repeated constructor code goes here.
    /// </summary>
    private void OnInstantiated()
    {
    }

    public string? ThirdPartyModelName
    {
        get => model.ThirdPartyModelName;
        set
        {
            // A plain equality check means that assigning the same string again raises no
            // notification.
            if (model.ThirdPartyModelName != value)
            {
                model.ThirdPartyModelName = value;
                OnPropertyChanged(nameof(ThirdPartyModelName));
            }
        }
    }
}
