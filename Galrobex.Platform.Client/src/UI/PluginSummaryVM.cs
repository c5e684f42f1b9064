/*
 * Exposes one plugin summary memento to the UI. Each property reads and writes through to the
 * memento and raises a change notice only when the value actually changes. Unlike OperationVM, it
 * registers no validated properties and does not override validation, so validation rests on the
 * base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.PluginManagement.CollectionMessages;

namespace Galrobex.Platform.UI;

public class PluginSummaryVM : ValidatingVMBase, IIdProvider<Guid>
{
    public static readonly Guid ViewModelKindId
        = new("6fd186ba-3331-41ba-8c19-1cb3cbbe22fc");

    /// <summary>
    /// Swapping the memento raises PropertyChanged with an empty name, so bindings reread every
    /// property, all of which come from the memento.
    /// </summary>
    public PluginSummaryMemento BackingModel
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

    /// <summary>
    /// Both constructors only store the memento; SetsRequiredMembers tells the compiler that
    /// required members count as set.
    /// </summary>
    [SetsRequiredMembers]
    public PluginSummaryVM(PluginSummaryMemento model)
    {
        this.model = model;
    }

    [SetsRequiredMembers]
    public PluginSummaryVM(PluginSummaryMemento model, Func<string> titleFunc)
        : base(titleFunc)
    {
        this.model = model;
    }

    public Guid PluginPublicId
    {
        get => model.PluginPublicId;
        set
        {
            if (model.PluginPublicId == value)
            {
                return;
            }

            model.PluginPublicId = value;
            OnPropertyChanged();
        }
    }

    public string PluginName
    {
        get => model.PluginName;
        set
        {
            if (model.PluginName == value)
            {
                return;
            }

            model.PluginName = value;
            OnPropertyChanged();
        }
    }
    
    public string PluginNameForStringParser
    {
        get => model.PluginNameForStringParser;
        set
        {
            if (model.PluginNameForStringParser == value)
            {
                return;
            }

            model.PluginNameForStringParser = value;
            OnPropertyChanged();
        }
    }

    public string Description
    {
        get => model.Description;
        set
        {
            if (model.Description == value)
            {
                return;
            }

            model.Description = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Read from the memento's own Id, which is a separate member from PluginPublicId, and has no
    /// setter here.
    /// </summary>
    public System.Guid Id => model.Id;

    private PluginManagement.CollectionMessages.PluginSummaryMemento model;
}
