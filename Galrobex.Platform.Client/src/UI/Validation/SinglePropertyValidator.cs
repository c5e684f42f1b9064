/*
 * Runs an IPolicy check on one property value and returns the outcome in a task that is already
 * complete.
 */
using System;
using System.Threading.Tasks;
using Calcium.UIModel.Validation;
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Platform.UI.Validation
{
    /// <summary>
    /// Validates a single property value using an IPolicy&lt;T&gt;.
    /// Stateless: it simply invokes policy.IsValid(value, out errors) at request time.
    /// </summary>
    internal class SinglePropertyValidator<T>
    {
        private readonly IPolicy<T> policy;

        public SinglePropertyValidator(IPolicy<T> policy)
        {
            this.policy = policy;
        }

        public Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
        {
            try
            {
                // The cast throws when value has another type, or is null for a value-type T. That
                // exception, and any thrown by IsValid, is caught below and returned as a faulted
                // task instead of being thrown to the caller.
                if (!policy.IsValid((T)value, out var errors))
                {
                    return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
                }
                else
                {
                    // Built without errors, which reports the property as valid.
                    return Task.FromResult(new ValidationCompleteEventArgs(propertyName));
                }
            }
            catch (Exception ex)
            {
                return Task.FromException<ValidationCompleteEventArgs>(ex);
            }
        }
    }
}
