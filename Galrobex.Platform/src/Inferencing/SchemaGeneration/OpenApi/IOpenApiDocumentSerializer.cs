/*
 * Turns an OpenApiDocument into its string form.
 */
namespace Galrobex.Inferencing.SchemaGeneration.OpenApi
{
    public interface IOpenApiDocumentSerializer
    {
        string Serialize(OpenApiDocument document);
    }
}
