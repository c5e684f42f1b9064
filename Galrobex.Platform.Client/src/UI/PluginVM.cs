/*
 * Wraps a PluginMemento for binding. Each shim property reads and writes the memento and raises a
 * notification only when the value differs. Replacing the whole memento through BackingModel
 * notifies with an empty name, which by INotifyPropertyChanged convention tells bindings that
 * every property may have changed. EditCommand publishes a request to show an AgentToolVM editor
 * for this plugin, keyed by its PluginPublicId and this class's kind id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.ComponentModel;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

/// <summary>
/// View model for using and managing potential plugins.
/// </summary>
public class PluginVM : ValidatingVMBase, IIdProvider<Guid>
{
    private ActionCommand? editCommand;
    private bool saved;
    private bool dirty;
    private PluginMemento model;

    public ICommand EditCommand =>
        editCommand ?? (editCommand = new ActionCommand(Edit));

    /// <summary>
    /// The request's factory, given both to the constructor and to CreateViewModel, creates an
    /// AgentToolVM linked to this instance. The request is published on the thread pool as
    /// IShowContentRequest.
    /// </summary>
    private void Edit(object? arg)
    {
        AgentToolVM CreateVM()
        {
            return new AgentToolVM() {PluginVM = this};
        }

        var request = new ShowContentRequest<PluginVM, AgentToolVM>(CreateVM)
        {
            CreateViewModel = CreateVM,
            ContentId = model.PluginPublicId,
            ViewModelKindId = ViewModelKindId
        };

        Messenger.PublishOnThreadPool<IShowContentRequest>(request);
    }

    /// <summary>
    /// A fixed id sent as ViewModelKindId in every edit request from this class.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("4d3fa7d9-86a5-45c3-a259-e50a77e7e09d");

    public bool Saved
    {
        get => saved;
        set => Set(ref saved, value);
    }

    public bool Dirty
    {
        get => dirty;
        private set => Set(ref dirty, value);
    }

    /// <summary>
    /// Reads through to the memento, so the id follows PluginPublicId.
    /// </summary>
    public override Guid Id
        => model.PluginPublicId;

    private void AddValidatedProperties()
    {
    }

    public PluginMemento BackingModel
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
    /// Both constructors store the memento and run OnInstantiated. The second also passes titleFunc
    /// to the base.
    /// </summary>
    [SetsRequiredMembers]
    public PluginVM(PluginMemento model)
    {
        this.model = model;
        OnInstantiated();
    }
    
    [SetsRequiredMembers]
    public PluginVM(PluginMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
        OnInstantiated();
    }

    private void OnInstantiated()
    {
        AddValidatedProperties();
    }

    #region Model property shims

    /// <summary>
    /// Setting this also changes Id, but only PluginPublicId is announced.
    /// </summary>
    public Guid PluginPublicId
    {
        get => model.PluginPublicId;
        set
        {
            if (model.PluginPublicId != value)
            {
                model.PluginPublicId = value;
                OnPropertyChanged(nameof(PluginPublicId));
            }
        }
    }

    public string PluginName
    {
        get => model.PluginName;
        set
        {
            if (model.PluginName != value)
            {
                model.PluginName = value;
                OnPropertyChanged(nameof(PluginName));
            }
        }
    }

    public string PluginNameForStringParser
    {
        get => model.PluginNameForStringParser;
        set
        {
            if (model.PluginNameForStringParser != value)
            {
                model.PluginNameForStringParser = value;
                OnPropertyChanged(nameof(PluginNameForStringParser));
            }
        }
    }

    public string? Description
    {
        get => model.Description;
        set
        {
            if (model.Description != value)
            {
                model.Description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
    }

    public string TypeName
    {
        get => model.TypeName;
        set
        {
            if (model.TypeName != value)
            {
                model.TypeName = value;
                OnPropertyChanged(nameof(TypeName));
            }
        }
    }

    /// <summary>
    /// The dictionary is compared by reference, so editing its entries raises nothing. Only
    /// assigning another instance notifies.
    /// </summary>
    public Dictionary<PluginSettingDefinitionMessage, PluginSettingMessage> Settings
    {
        get => model.Settings;
        set
        {
            if (model.Settings != value)
            {
                model.Settings = value;
                OnPropertyChanged(nameof(Settings));
            }
        }
    }

    public bool Experimental
    {
        get => model.Experimental;
        set
        {
            if (model.Experimental != value)
            {
                model.Experimental = value;
                OnPropertyChanged(nameof(Experimental));
            }
        }
    }

    #endregion
}
