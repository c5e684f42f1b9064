/*
 * Converts a deployed model into a ModelSummaryMessage. It maps the model's concrete type to a
 * ModelTypeId and copies the model name and the language model id.
 */
using System;
using Calcium;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.ModelManagement.CollectionMessages;

namespace Galrobex.Platform.Entities
{
    internal static class DeployedModelExtensions
    {
        internal static ModelSummaryMessage ToModelSummaryMessage(this IDeployedModel model)
        {
            // Only HttpModel and FileModel are mapped. Any other type reaches the discard arm and
            // throws InvalidOperationException; a null model also reaches that arm, where
            // model.GetType() throws NullReferenceException instead.
            var modelTypeId = model switch
            {
                HttpModel => ModelTypeId.HttpApi,
                FileModel => ModelTypeId.File,
                _ => throw new InvalidOperationException("Unknown model type: " + model.GetType()),
            };
            // Checked after the type, so a model of an unknown type with a null name throws
            // InvalidOperationException first.
            var modelName = model.ModelName ?? throw new ArgumentException(
                $"{nameof(model)}.{nameof(model.ModelName)} should must not be null.",
                nameof(model));

            return new ModelSummaryMessage
            {
                ModelName = modelName,
                LanguageModelPublicId = model.LanguageModelPublicId,
                ModelTypeId = modelTypeId,
            };
        }
    }
}
