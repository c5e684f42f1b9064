/*
 * Supplies sample data for the editor in a designer: three in-memory model summaries with fresh
 * random ids, and the first agent from the agents list's design-time population. The editor calls
 * these only when UIEnvironment.DesignTime is true.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.ModelManagement.CollectionMessages;

namespace Galrobex.Platform.UI;

public partial class OrganizationAgentEditorVM
{
    internal class DesignTime
    {
        internal static ObservableCollection<ModelSummaryMessage> GetDesignTimeCollection()
        {
            var models = new ObservableCollection<ModelSummaryMessage>
            {
                new()
                {
                    ModelName = "TestModel1", LanguageModelPublicId = Guid.NewGuid(),
                    ModelTypeId = ModelTypeId.HttpApi
                },
                new()
                {
                    ModelName = "TestModel2", LanguageModelPublicId = Guid.NewGuid(),
                    ModelTypeId = ModelTypeId.HttpApi
                },
                new()
                {
                    ModelName = "TestModel3", LanguageModelPublicId = Guid.NewGuid(),
                    ModelTypeId = ModelTypeId.HttpApi
                }
            };

            return models;
        }

        internal static OrganizationAgentVM GetOrganizationAgentVMForDesignTime()
        {
            // First throws InvalidOperationException if the design-time population is empty.
            return AgentsVM.DesignTimePopulation.GetOrganizationAgentVMs().First();
        }
    }
}
