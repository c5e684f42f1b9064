/*
 * Adapts a typed policy to the untyped ISettingValidator. Each call builds a policy from the
 * resolver, casts the boxed value to TSetting, and returns that policy's verdict and errors.
 */
namespace Galrobex.Platform.SettingsModel
{
    using System.Collections.Generic;
    using Galrobex.Platform.Localizability;
    using Galrobex.Platform.PolicyModel;


    public class SettingValidator<TSetting> : ISettingValidator
    {
        private readonly System.Func<IResourceResolver, IPolicy<TSetting>> policyFactory;

        public SettingValidator(System.Func<IResourceResolver, IPolicy<TSetting>> policyFactory)
        {
            this.policyFactory = policyFactory ?? throw new System.ArgumentNullException(nameof(policyFactory));
        }

        public bool IsValid(object settingValue, IResourceResolver resolver, [System.Diagnostics.CodeAnalysis.NotNullWhen(false)] out IReadOnlySet<Calcium.UIModel.Validation.IDataValidationError>? errors)
        {
            // A fresh policy is built on every call, so it always uses the resolver passed in.
            IPolicy<TSetting> transform = this.policyFactory(resolver);

            // A value that is not a TSetting throws InvalidCastException here.
            var setting = (TSetting)settingValue;

            return transform.IsValid(setting, out errors);
        }
    }
}
