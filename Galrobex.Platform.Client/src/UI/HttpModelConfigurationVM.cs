/*
 * Wraps an HTTP model configuration memento in a validating view model that has no editable
 * properties of its own; replacing the memento through BackingModel notifies all bindings at once
 * by using an empty property name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.UI;

namespace Galrobex.Platform.UI;

public class HttpModelConfigurationVM : ValidatingVMBase
{
    private HttpModelConfigurationMemento model;

    public HttpModelConfigurationMemento BackingModel
    {
        get => model;
        set
        {
            if (model != value)
            {
                model = value;
                OnPropertyChanged(string.Empty);
            }
        }
    }


    [SetsRequiredMembers]
    public HttpModelConfigurationVM(HttpModelConfigurationMemento model)
    {
        this.model = model;
    }

    [SetsRequiredMembers]
    public HttpModelConfigurationVM(HttpModelConfigurationMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
    }
}
