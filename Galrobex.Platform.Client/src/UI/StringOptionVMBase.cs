/*
 * Holds one string-valued provider option and keeps its text, its pending setting message and the
 * shared cache in step. The constructor builds a validator only when the option supplies a policy,
 * then restores any cached message for the option's id, and then registers OptionValue for
 * validation. Each successful edit updates or creates the message and writes it back to the cache.
 * TryGetMessage hands out that same message only for writable options whose text is not blank.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.UI.Validation;
using DataErrorNotifier = Calcium.UIModel.Validation.DataErrorNotifier;

namespace Galrobex.Platform.UI;

public abstract class StringOptionVMBase : ProviderOptionVMBase
{
    private readonly SinglePropertyValidator<string> validator;

    protected StringOptionVMBase(ProviderOption option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached) : base(option, tryGetCached, setCached)
    {
        // Validation follows a policy only when the option has a policy factory and that factory
        // returns a policy, and the cast requires the policy to be an IPolicy<string>.
        if (option.GetPolicyFunc is { } getPolicyFunc && getPolicyFunc(Dependency.Resolve<IResourceResolver>()!) is { } policy)
            validator = new SinglePropertyValidator<string>((IPolicy<string>)policy);

        if (tryGetCached(OptionPublicId, out var message))
        {
            HttpModelSettingMessage = message;
            // This writes the field rather than the property, so restoring from the cache raises
            // no change notification and does not write the cache again.
            optionValue = message.SettingValue?.StringValue;
        }
        DataErrorNotifier.AddValidationProperty(nameof(OptionValue), () => OptionValue);
    }

    private string optionValue;

    public string OptionValue
    {
        get => optionValue;
        set
        {
            if (Set(ref optionValue, value) is AssignmentResult.Success)
            {
                var settingValue = new SettingValueMessage()
                {
                    StringValue = value,
                    SettingTypeId = SettingTypeId.StringValue,
                };
                // An existing message object is updated in place, while a new one starts with an
                // empty PublicId and this option's id.
                if (HttpModelSettingMessage is not null)
                    HttpModelSettingMessage.SettingValue = settingValue;
                else
                    HttpModelSettingMessage = new()
                    {
                        PublicId = Guid.Empty,
                        OptionPublicId = OptionPublicId,
                        SettingValue = settingValue,
                    };
                setCached(OptionPublicId, HttpModelSettingMessage);
            }
        }
    }

    public override Task<Calcium.UIModel.Validation.ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
    {
        try
        {
            // Without a policy validator, validation falls back to the base class, and any
            // exception is returned as a faulted task rather than thrown.
            if (validator is not null)
                return validator.ValidateAsync(propertyName, value);
            return base.ValidateAsync(propertyName, value);
        }
        catch (Exception exc)
        {
            return Task.FromException<Calcium.UIModel.Validation.ValidationCompleteEventArgs> (exc);
        }
    }
    
    public override bool HasValue()
    {
        // Whitespace-only text counts as no value; for example "  " is never emitted and does not
        // satisfy a required one-of option.
        return !string.IsNullOrWhiteSpace(OptionValue);
    }
    
    public override bool TryGetMessage([NotNullWhen(true)] out HttpModelSettingMessage? message)
    {
        message = null;
        if (ReadOnly)
            return false;

        if (!HasValue())
            return false;

        
        // The message is the one built by the OptionValue setter or restored from the cache.
        return (message = HttpModelSettingMessage) is not null;
    }
}
