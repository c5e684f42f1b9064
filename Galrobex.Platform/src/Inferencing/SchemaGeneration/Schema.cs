/*
 * An empty class; only the type itself is defined, with no members.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.SchemaGeneration;

public class Schema
{
}
