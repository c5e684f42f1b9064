/*
 * Marks text that is written for the model to read.
 */
namespace Galrobex.Inferencing.SchemaGeneration;

[AttributeUsage(AttributeTargets.All)]
public sealed class PromptAttribute : Attribute;
