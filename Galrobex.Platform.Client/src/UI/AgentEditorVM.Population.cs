/*
 * Fills the model choices and preselects the agent's model. Populate takes the "ModelSummaries"
 * collection from the collection service, or three sample models at design time, and hands it to
 * ModelSummariesProxy, which wraps each message in a ModelSummaryVM. It then looks for the agent's
 * deployed model by id and selects it if present. DesignTime supplies the sample agent and models.
 */
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Galrobex.Platform.UI
{
    partial class AgentEditorVM
    {
        internal class DesignTime
        {

            /// <summary>
            /// Each call gives the three sample models new random ids.
            /// </summary>
            internal static ObservableCollection<ModelSummaryMessage> GetDesignTimeCollection()
            {
                return new ObservableCollection<ModelSummaryMessage>
                    {
                        new ModelSummaryMessage { ModelName = "TestModel1", LanguageModelPublicId = Guid.NewGuid(), ModelTypeId = ModelTypeId.HttpApi },
                        new ModelSummaryMessage { ModelName = "TestModel2", LanguageModelPublicId = Guid.NewGuid(), ModelTypeId = ModelTypeId.HttpApi },
                        new ModelSummaryMessage { ModelName = "TestModel3", LanguageModelPublicId = Guid.NewGuid(), ModelTypeId = ModelTypeId.HttpApi }
                    };
            }

            internal static SpaceAgentVM GetAgentVMForDesignTime()
            {
                // The first sample agent is used; First throws if the sample list is empty.
                return AgentsVM.DesignTimePopulation.GetAgentVMs().First();
            }
        }

        private void Populate()
        {
            ReadOnlyObservableCollection<ModelSummaryMessage> observableCollection;

            if (Shell.UIEnvironment.DesignTime)
            {
                observableCollection = new ReadOnlyObservableCollection<ModelSummaryMessage>(DesignTime.GetDesignTimeCollection());
            }
            else
            {
                /* For a producer, hold the observable collection, and accept that it will not be refreshed or
                 * otherwise change after creation. */
                observableCollection = Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, ModelSummaryMessage>("ModelSummaries");
            }

            ModelSummariesProxy.Populate(observableCollection);

            {
                // Null when the agent has no deployed model, which leaves SelectedModel unchanged.
                var modelPublicId = agentVM.DeployedModelVM?.Id;

                // Guid.Empty is treated the same as no deployed model.
                if (modelPublicId.HasValue && modelPublicId.Value != Guid.Empty)
                {
                    // If Items is null or no id matches, foundModelVM is null and the warning
                    // branch runs.
                    var foundModelVM = ModelSummariesProxy.Items?.FirstOrDefault(vm => vm.LanguageModelPublicId == modelPublicId);
                    if (foundModelVM != null)
                    {
                        SelectedModel = foundModelVM;
                    }
                    else
                    {
                        // A missing model is only logged; SelectedModel keeps its value, and
                        // SaveAsync stops while it is null.
                        Log.Warn($"Model with PublicID {modelPublicId} not found in list of models.");
                    }
                }
            }
        }
    }
}
