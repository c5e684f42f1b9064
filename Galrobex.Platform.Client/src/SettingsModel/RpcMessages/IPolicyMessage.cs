/*
 * Turns received policy messages into a setting validator or, given a resource resolver, into a
 * typed policy.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Platform.SettingsModel.RpcMessages;

public interface IPolicyMessage
{
    ISettingValidator ToValidator();
}

public interface IPolicyMessage<T>
{
    IPolicy<T> ToPolicy(IResourceResolver resolver);
}
