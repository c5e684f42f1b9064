/*
 * Edits an endpoint memento's organization, project and third-party model name, writing each
 * change straight into the memento and raising a notification only when the value really changes.
 * ValidateAsync checks each of those three properties against its own policy from a lazily
 * resolved policy set. When a policy fails it returns that policy's errors; when the policy passes
 * or the property is another one, it falls back to base validation. OnInstantiated registers
 * organization and project with the error notifier, so both constructors must call it for those
 * two fields to be validated.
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

public class EndpointOpenAIVM : ValidatingVMBase, IEndpointConfiguration, IHttpModelPoliciesProvider
{
    private EndpointOpenAIMemento model;

    public override async Task<Calcium.UIModel.Validation.ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        // Values are validated as strings: null reaches the policy as null, and any other value is
        // converted with ToString.
        switch (propertyName)
        {
            case nameof(OpenAIOrganization):
                if (!policies.Value.OrganizationPolicy.IsValid(value?.ToString(), out var errors1))
                    return new(propertyName, errors1!);
                break;

            case nameof(OpenAIProject):
                if (!policies.Value.ProjectPolicy.IsValid(value?.ToString(), out var errors2))
                    return new(propertyName, errors2!);
                break;

            case nameof(ThirdPartyModelName):
                if (!policies.Value.ThirdPartyModelNamePolicy.IsValid(value?.ToString(), out var errors3))
                    return new(propertyName, errors3!);
                break;
        }
        return await base.ValidateAsync(propertyName, value);
    }

    /// <summary>
    /// Reading this resolves the policy set if validation has not already done so.
    /// </summary>
    public IPolicy<string> GetApiKeyPolicy() => policies.Value.ApiKeyPolicy;

    public int ThirdPartyModelNameMaxLength => int.MaxValue - 10;

    public EndpointOpenAIMemento BackingModel
    {
        get => model;
        set
        {
            if (model != value)
            {
                model = value;
                // An empty property name signals that every property may have changed, because all
                // of them read from the memento.
                OnPropertyChanged(string.Empty);
            }
        }
    }

    private readonly Lazy<EndpointOpenAIPolicies> policies = new(() => Dependency.Resolve<EndpointOpenAIPolicies>());


    [SetsRequiredMembers]
    public EndpointOpenAIVM(EndpointOpenAIMemento model)
    {
        this.model = model;
        OnInstantiated();
    }

    [SetsRequiredMembers]
    public EndpointOpenAIVM(EndpointOpenAIMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
        OnInstantiated();
    }

    /// <summary>
    /// Repeated constructor code goes here.
    /// </summary>
    private void OnInstantiated()
    {
        // The lambdas read the memento's current value when validation runs rather than capturing
        // it at registration.
        DataErrorNotifier.AddValidationProperty(nameof(OpenAIOrganization), () => OpenAIOrganization);
        DataErrorNotifier.AddValidationProperty(nameof(OpenAIProject), () => OpenAIProject);
    }

    public string? OpenAIOrganization
    {
        get => model.OpenAIOrganization;
        set
        {
            if (model.OpenAIOrganization != value)
            {
                model.OpenAIOrganization = value;
                OnPropertyChanged(nameof(OpenAIOrganization));
            }
        }
    }

    public string? OpenAIProject
    {
        get => model.OpenAIProject;
        set
        {
            if (model.OpenAIProject != value)
            {
                model.OpenAIProject = value;
                OnPropertyChanged(nameof(OpenAIProject));
            }
        }
    }

    public string? ThirdPartyModelName
    {
        get => model.ThirdPartyModelName;
        set
        {
            if (model.ThirdPartyModelName != value)
            {
                model.ThirdPartyModelName = value;
                OnPropertyChanged(nameof(ThirdPartyModelName));
            }
        }
    }
}
