/*
 * Wraps a model summary memento so a summary row can show and edit its id, name and model type.
 * Every setter writes straight into the memento and raises a change notification only when the
 * value differs. BackingModel swaps the whole memento and signals with an empty property name that
 * every property may have changed. This class registers no validation properties, so only base
 * validation applies.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.UI.ModelUI;
using DataErrorNotifier = Calcium.UIModel.Validation.DataErrorNotifier;

namespace Galrobex.Platform.UI;

public class ModelSummaryVM : ValidatingVMBase
{
    private ModelSummaryMemento model;

    public ModelSummaryMemento BackingModel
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
    public ModelSummaryVM(ModelSummaryMemento model)
    {
        this.model = model;
    }

    [SetsRequiredMembers]
    public ModelSummaryVM(ModelSummaryMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
    }

    public Guid LanguageModelPublicId
    {
        get => model.LanguageModelPublicId;
        set
        {
            if (model.LanguageModelPublicId != value)
            {
                model.LanguageModelPublicId = value;
                OnPropertyChanged(nameof(LanguageModelPublicId));
            }
        }
    }

    public string? ModelName
    {
        get => model.ModelName;
        set
        {
            // Null is a valid name here, and the comparison is ordinal string equality, so a
            // change that differs only in case still notifies.
            if (model.ModelName != value)
            {
                model.ModelName = value;
                OnPropertyChanged(nameof(ModelName));
            }
        }
    }

    public ModelTypeId ModelTypeId
    {
        get => model.ModelTypeId;
        set
        {
            if (model.ModelTypeId != value)
            {
                model.ModelTypeId = value;
                OnPropertyChanged(nameof(ModelTypeId));
            }
        }
    }
}
