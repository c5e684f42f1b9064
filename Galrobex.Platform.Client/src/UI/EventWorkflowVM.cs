/*
 * Wraps an EventWorkflowMemento as a bindable view model. Each property reads and writes straight
 * through to the memento and raises a change notification only when the value differs. A handler
 * installed by both constructors marks the view model Dirty on any notification other than Dirty's
 * own; the editor sets Saved from outside after a save. EditCommand asks the shell to show an
 * EventWorkflowEditorVM bound to this same instance, so edits made in the editor land in this
 * object and its memento.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Shell.UI;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;
using Galrobex.ComponentModel;

namespace Galrobex.Platform.UI
{
    /// <summary>
    /// EventWorkflowVM is a plain viewmodel backed by an EventWorkflowMemento.
    /// </summary>
    public class EventWorkflowVM : ValidatingVMBase, INotifyDataErrorInfo, IIdProvider<Guid>
    {
        private bool saved;
        private bool dirty;

        /// <summary>
        /// Property change notification handler.
        /// </summary>
        private void HandlePropertyChanged(object? o, PropertyChangedEventArgs e)
        {
            // Excluding Dirty stops Dirty's own notification from feeding back into itself. Saved
            // and the empty name raised when BackingModel changes are also excluded; every other
            // name sets Dirty to true.
            if (e.PropertyName != nameof(Dirty)
                && e.PropertyName != nameof(Saved)
                && !string.IsNullOrEmpty(e.PropertyName))
            {
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Saved is a boolean indicating that the VM's model has been saved to persistent storage.
        /// </summary>
        public bool Saved
        {
            get { return this.saved; }
            set { this.Set(ref this.saved, value); }
        }

        /// <summary>
        /// Dirty is a boolean indicating that the VM's model has mutated since it was loaded.
        /// </summary>
        public bool Dirty
        {
            get { return this.dirty; }
            set { this.Set(ref this.dirty, value); }
        }

        private ActionCommand? editCommand;

        /// <summary>
        /// EditCommand opens the view of the current workflow.
        /// </summary>
        public ICommand EditCommand => this.editCommand ??= new ActionCommand(this.EditWorkflow);

        private void EditWorkflow(object? arg)
        {
            // The constructor argument and CreateViewModel get the same factory. ContentId and
            // ViewModelKindId tell the shell which workflow and which kind of content are
            // requested.
            ShowContentRequest<EventWorkflowVM, EventWorkflowEditorVM> showContentRequest =
                new ShowContentRequest<EventWorkflowVM, EventWorkflowEditorVM>(CreateVM)
                {
                    CreateViewModel = CreateVM,
                    ContentId = this.model.Id,
                    ViewModelKindId = EventWorkflowVM.ViewModelKindId
                };

            // Published under the IShowContentRequest type rather than the concrete generic
            // request type.
            this.Messenger.PublishOnThreadPool<IShowContentRequest>(showContentRequest);

            // Hands the editor this instance itself, so the list and the editor share one model
            // and one dirty state.
            EventWorkflowEditorVM CreateVM()
            {
                return new EventWorkflowEditorVM
                {
                    EventWorkflowVM = this
                };
            }
        }

        /// <summary>
        /// Perform validation.
        /// </summary>
        public override Task<ValidationCompleteEventArgs> ValidateAsync(
            string? propertyName,
            object? value)
        {
            // Adds no rules of its own; all validation comes from the base class.
            return base.ValidateAsync(propertyName, value);
        }

        /// <summary>
        /// Gets the max length of the title.
        /// </summary>
        /// <value>
        /// The max content title.
        /// </value>
        public int WorkflowTitleMaxLength { get { return 256; } }

        #region EventWorkflowVM Members

        /// <summary>
        /// Gets the public ID of this workflow.
        /// </summary>
        public override Guid Id
        {
            // Read from the memento on every access, so the Id follows whichever memento is
            // current.
            get { return this.model.Id; }
            // Ignores assigned values; the Id changes only when BackingModel is replaced.
            protected set
            {
                // no-op implementation
            }
        }

        EventWorkflowMemento model;
        /// <summary>
        /// Gets or sets the instance of EventWorkflowMemento from which the data in this View Model
        /// derives
        /// </summary>
        public EventWorkflowMemento BackingModel
        {
            get
            {
                return model;
            }
            set
            {
                // Raises a notification only when the new memento compares unequal to the current
                // one. The empty property name signals that every property may have changed; it
                // does not set Dirty.
                if ((model != value))
                {
                    model = value;
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        private readonly Lazy<IResourceResolver> resourceResolver =
            new Lazy<IResourceResolver>(() => Dependency.Resolve<IResourceResolver>());

        /// <summary>
        /// SetsRequiredMembers lets callers construct the view model without an initializer. Both
        /// constructors store the memento and then install the dirty-tracking handler.
        /// </summary>
        [SetsRequiredMembers]
        public EventWorkflowVM(EventWorkflowMemento model)
        {
            this.model = model;
            this.OnInstantiated();
        }

        /// <summary>
        /// Same as the constructor above, but passes a custom title function to the base.
        /// </summary>
        [SetsRequiredMembers]
        public EventWorkflowVM(EventWorkflowMemento model, Func<string> titleFunc) : base(titleFunc)
        {
            this.model = model;
            this.OnInstantiated();
        }

        /// <summary>
        /// Actions to do after construction.
        /// </summary>
        private void OnInstantiated()
        {
            // Subscribes to its own notifications, so every setter below that raises a change also
            // marks the view model Dirty.
            base.PropertyChanged += this.HandlePropertyChanged;
        }

        /// <summary>
        /// Gets or sets the public id for this event workflow's triggered workflows.
        /// </summary>
        public Guid EventTriggeredWorkflowsPublicId
        {
            get
            {
                return this.model.EventTriggeredWorkflowsPublicId;
            }
            set
            {
                // Writing the same value does nothing and raises no notification, so it leaves
                // Dirty unchanged; the setters below follow the same pattern.
                if (this.model.EventTriggeredWorkflowsPublicId != value)
                {
                    this.model.EventTriggeredWorkflowsPublicId = value;
                    this.OnPropertyChanged("EventTriggeredWorkflowsPublicId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.model.Enabled;
            }
            set
            {
                if (this.model.Enabled != value)
                {
                    this.model.Enabled = value;
                    this.OnPropertyChanged("Enabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of workflow title.
        /// </summary>
        public string WorkflowTitle
        {
            get
            {
                return this.model.WorkflowTitle;
            }
            set
            {
                if (this.model.WorkflowTitle != value)
                {
                    this.model.WorkflowTitle = value;
                    this.OnPropertyChanged("WorkflowTitle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of instructions.
        /// </summary>
        public string Instructions
        {
            get
            {
                return this.model.Instructions;
            }
            set
            {
                if (this.model.Instructions != value)
                {
                    this.model.Instructions = value;
                    this.OnPropertyChanged("Instructions");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of workflow run count.
        /// </summary>
        public int WorkflowRunCount
        {
            get
            {
                return this.model.WorkflowRunCount;
            }
            set
            {
                if (this.model.WorkflowRunCount != value)
                {
                    this.model.WorkflowRunCount = value;
                    this.OnPropertyChanged("WorkflowRunCount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of workflow creation date.
        /// </summary>
        public DateTime WorkflowCreationDate
        {
            get
            {
                return this.model.WorkflowCreationDate;
            }
            set
            {
                if (this.model.WorkflowCreationDate != value)
                {
                    // A change here marks the view model Dirty through HandlePropertyChanged; the
                    // editor relies on this when it stamps the current time before saving.
                    this.model.WorkflowCreationDate = value;
                    this.OnPropertyChanged("WorkflowCreationDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the event's definition's public id.
        /// </summary>
        public Guid EventDefinitionPublicId
        {
            get
            {
                return this.model.EventDefinitionPublicId;
            }
            set
            {
                if (this.model.EventDefinitionPublicId != value)
                {
                    this.model.EventDefinitionPublicId = value;
                    this.OnPropertyChanged("EventDefinitionPublicId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the environment for this workflow.
        /// </summary>
        public EventWorkflowEnvironmentMessage? Environment
        {
            get
            {
                // The editor reads Tools from this environment to decide which space tools to
                // enable and which to list as offline.
                return this.model.Environment;
            }
            set
            {
                if (this.model.Environment != value)
                {
                    this.model.Environment = value;
                    this.OnPropertyChanged("Environment");
                }
            }
        }


        #endregion EventWorkflowVM Members

        /// <summary>
        /// Globally-unique ID used when this viewmodel is used to show content.
        /// </summary>
        public static readonly Guid ViewModelKindId = Guid.Parse("{C08AE109-E221-42C8-ACCC-C1A369852CBA}");
    }
}
