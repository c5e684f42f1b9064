/*
 * Edits one space agent inside one space. Assigning the required AgentVM captures its memento,
 * subscribes to its property changes and installs a title function that reads its Username. The
 * first time the view is shown, Populate loads the model list and preselects the agent's model; at
 * design time this happens in the constructor instead. SelectedModel is checked through
 * SpaceAgentPolicies, which are built on first validation. When a SpaceAgentsChangedEvent removes
 * this agent, a close request is published, and each agent edit re-evaluates a disabled
 * SaveCommand.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.Policies;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.Logging;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
    /// <summary>
    /// An agent editor VM.
    /// </summary>
    [SuppressMessage("Major Code Smell", "S1541:Methods and properties should not be too complex", Justification = "Too important to break down.")]
    public partial class AgentEditorVM : ValidatingVMBase, INotifyDataErrorInfo, IChildrenContainer, IInitializableViewModel, IMessageSubscriber<SpaceAgentsChangedEvent>
    {
        #region --  F I E L D  --

        /// <summary>
        /// Only the AgentVM init accessor assigns this field, and it rejects null; AllowNull lets
        /// the property stay non-nullable even though the field is null until that accessor runs.
        /// </summary>
        [AllowNull]
        private readonly SpaceAgentVM agentVM;

        /// <summary>
        /// Snapshot of the agent's memento, taken each time a different SpaceAgentVM is assigned to
        /// AgentVM.
        /// </summary>
        private Galrobex.Platform.AgentsModel.SpaceAgentMemento? initialStateMemento;
        /// <summary>
        /// Backing field for SelectedModel; SaveAsync stops while it is null, and InsertAsync and
        /// UpdateAsync take the model id from it.
        /// </summary>
        private ModelSummaryVM? selectedModel;
        private readonly ISpaceIdentifier spaceIdentifier;
        /// <summary>
        /// Created on the first read of SaveCommand and reused after that.
        /// </summary>
        private Calcium.UIModel.Input.AsyncUICommand? saveCommand;
        /// <summary>
        /// Reports AgentVM as the child through a delegate, so Children reflects whatever AgentVM
        /// holds when it is read.
        /// </summary>
        private readonly ChildrenContainer childrenContainer;
        /// <summary>
        /// Built on the first ValidateAsync call and reused for every later validation.
        /// </summary>
        private Platform.AgentsModel.Policies.SpaceAgentPolicies? policies;
        /// <summary>
        /// Resolved only when the policies are first built, not when the editor is constructed.
        /// </summary>
        private readonly Lazy<IResourceResolver> resourceResolver = new Lazy<IResourceResolver>(() => Dependency.Resolve<IResourceResolver>());

        /// <summary>
        /// OnViewShown continues only while this gate reports open, so Populate runs on the first
        /// show only.
        /// </summary>
        private readonly OneTimeGate shownGate = new OneTimeGate();

        #endregion

        #region --  P R O P E R T I E S  --

        /// <inheritdoc/>
        System.Collections.IEnumerable IChildrenContainer.Children => childrenContainer.Children;

        /// <summary>
        /// The model summaries proxy.
        /// </summary>
        public CollectionProxy<ModelSummaryVM, ModelSummaryMessage, Guid> ModelSummariesProxy { get; } = new CollectionProxy<ModelSummaryVM, ModelSummaryMessage, Guid>(model => new ModelSummaryVM(new ModelSummaryMemento(model), () => model.ModelName));

        #endregion

        #region --  C O N S T R U C T O R S  --
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentEditorVM"/> class.
        /// </summary>
        public AgentEditorVM(ISpaceIdentifier spaceIdentifier)
            : base(() => ClientResources.AgentEditor_Title_Format01)
        {
            this.spaceIdentifier = spaceIdentifier ?? throw new ArgumentNullException(nameof(spaceIdentifier));

            // At design time no view-shown call populates the editor, so a sample agent is
            // assigned and the lists are filled here.
            if (Shell.UIEnvironment.DesignTime)
            {
                AgentVM = DesignTime.GetAgentVMForDesignTime();
                Populate();
            }

            // A delegate is needed because outside design time the required AgentVM is set by the
            // object initializer, after this constructor body has finished, so agentVM is still
            // null at this point.
            Func<object?> childContainerFunc = () => AgentVM;
            childrenContainer = new ChildrenContainer(childContainerFunc);

            // Registers SelectedModel with a getter for its current value, so ValidateAllAsync and
            // HasErrors cover it.
            AddValidationProperties();
        }

        #endregion

        #region --  M E T H O D S  --

        /// <summary>
        /// Raises change notifications for Title and Header so bindings re-read them, and reading
        /// Title runs the function from SetTitleFunc.
        /// </summary>
        private void SetTitle()
        {
            /* Since the Title property  access AgentVM, we need access to it. If AgentVM is null (ie not set),
             * it will throw an exception. Chances are nobody is getting to this point. */

            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(Header));
        }

        /// <summary>
        /// Formatting is deferred until Title is read, so each read uses the current Username
        /// rather than the value at assignment.
        /// </summary>
        private void SetTitleFunc()
        {
            /* Since the title requires that the vm be available, this will become
             * the title function, and the title won't get called until title
             * access. */
            TitleFunc = () => string.Format(ClientResources.AgentEditor_Title_Format01, AgentVM.Username);
        }

        /// <inheritdoc/>
        void IInitializableViewModel.OnViewShown()
        {
            //Only wire up once for now.
            if (shownGate.IsOpen() == false) { return; }

            // Design-time editors were already populated in the constructor, so a second fill is
            // skipped.
            if (Shell.UIEnvironment.DesignTime) { return; }

            Populate();
        }

        #endregion

        #region --  A G E N T   V M  --

        /// <summary>
        /// The agent VM.
        /// </summary>
        [AllowNull]
        public required SpaceAgentVM AgentVM
        {
            get => agentVM;
            [MemberNotNull(nameof(agentVM))]
            init
            {
                if (value is null) { throw new ArgumentNullException(nameof(value)); }

                // Assigning the same instance again does nothing, which avoids adding a second
                // PropertyChanged handler.
                if (agentVM != value)
                {
                    initialStateMemento = value.Memento;

                    // Detaches the handler from the previous agent so it stops updating this
                    // editor.
                    if (agentVM is not null)
                    {
                        /* Clean up old in case this is somehow called more than once (victim of JsonIgnore). */
                        agentVM.PropertyChanged -= HandleAgentVMPropertyChanged;
                    }

                    agentVM = value;

                    SetTitleFunc(); //This will be the title function now, and it can only be called when required because the vm is activated.

                    agentVM.PropertyChanged += HandleAgentVMPropertyChanged;

                    /* This is technically cautious, but Username is really the only one that matters for VM refresh, where
                     * the rest all support free editing. */
                    SetTitle();
                }
            }
        }

        /// <summary>
        /// A Username change refreshes the title; every agent property change also gives a disabled
        /// save command a chance to re-enable.
        /// </summary>
        private void HandleAgentVMPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SpaceAgentVM.Username))
            {
                SetTitle();
            }

            //Reliability - This must be set properly if things are dirty.
            RefreshSaveCommandIfDisabled();
        }

        private void RefreshSaveCommandIfDisabled()
        {
            // An enabled command is left alone, because SaveAsync validates again before saving; a
            // disabled one is refreshed so that IsSaveEnabledAsync runs again after an edit clears
            // errors.
            if (SaveCommand.Enabled == false) { SaveCommand.Refresh(); }
        }

        #endregion


        #region --  M E S S A G E   S U B S C R I B E R  --

        /// <summary>
        /// Only removals are handled; additions and other change types return without action.
        /// </summary>
        Task IMessageSubscriber<SpaceAgentsChangedEvent>.ReceiveMessageAsync(SpaceAgentsChangedEvent message)
        {
            if (message.ChangeType == ChangedEventType.ItemsRemoved)
            {
                // A removal event without ItemsRemovedArgs cannot be matched against this agent,
                // so it throws.
                if (message.ItemsRemovedArgs == null) { throw new InvalidOperationException($"{nameof(message)}.{nameof(message.ItemsRemovedArgs)} must not be null."); }

                // The agent is matched by UserPublicId, the same id that UpdateAsync sends as
                // AgentPublicId.
                if (message.ItemsRemovedArgs.Ids.Contains(agentVM.UserPublicId))
                {
                    RequestClose();
                }
            }

            return Task.CompletedTask;
        }

        private void RequestClose()
        {
            // The close request is published on the thread pool instead of being awaited, so this
            // handler returns without waiting for the view to close.
            Messenger.PublishOnThreadPool(new CloseViewRequest(this));
        }

        #endregion

        #region --  S E L E C T E D   M O D E L  --

        /// <summary>
        /// The selected model.
        /// </summary>
        public ModelSummaryVM? SelectedModel
        {
            get => selectedModel;
            set => Set(ref selectedModel, value);
        }

        #endregion

        private void AddValidationProperties()
        {
            DataErrorNotifier.AddValidationProperty(nameof(SelectedModel), () => SelectedModel);
        }

        #region --  V A L I D A T E  --

        /// <inheritdoc/>
        public override async Task<Calcium.UIModel.Validation.ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
        {
            // Policies take the resource resolver, which is resolved lazily on this first use.
            if (policies == null) { policies = new SpaceAgentPolicies(resourceResolver.Value); }

            if (propertyName == nameof(SelectedModel))
            {
                // A null value or one that is not a ModelSummaryVM gives a null id, and the policy
                // decides whether that is an error.
                var modelSummary = value as ModelSummaryVM;
                var modelSummaryPublicId = modelSummary?.LanguageModelPublicId;

                // A failed model check returns its errors at once and skips the base validation.
                if (!policies.ModelPublicIdPolicy.IsValid(modelSummaryPublicId, out var errors))
                {
                    return new Calcium.UIModel.Validation.ValidationCompleteEventArgs(propertyName, errors);
                }
            }

            // Other properties, and a SelectedModel that passes the policy, go to the base
            // validation.
            return await base.ValidateAsync(propertyName, value);
        }

        #endregion
    }

    #region --  M E S S A G E  --

    /// <summary>
    /// A sent message to notify that model was saved.
    /// </summary>
    public class SpaceAgentSavedEvent
    {
        /// <summary>
        /// The unsaved identity.
        /// </summary>
        public Guid UnsavedId { get; init; }

        /// <summary>
        /// The public identity.
        /// </summary>
        public Guid SavedId { get; init; }
    }

    #endregion
}
