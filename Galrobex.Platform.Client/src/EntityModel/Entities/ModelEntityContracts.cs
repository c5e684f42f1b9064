/*
 * A model deployed in the platform, and the kinds of deployment.
 */
namespace Galrobex.Platform.EntityModel.Entities;

public interface IDeployedModel
{
    Guid LanguageModelPublicId { get; }

    string? ModelName { get; }
}

public enum ModelTypeId : byte
{
    HttpApi = 1,
    File = 2,
}
