/*
 * Writes an OpenAPI document as compact JSON for the system prompt. Each member takes the key its
 * YamlMember alias names (such as "$ref"), members left null are left out, and the extra keys of a
 * schema are written beside its own.
 */
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using YamlDotNet.Serialization;

namespace Galrobex.Inferencing.SchemaGeneration.OpenApi;

public class OpenApiJsonSerializer : IOpenApiDocumentSerializer
{
	private static readonly JsonSerializerOptions options = new()
	{
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
		Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseYamlAliases } },
	};

	public string Serialize(OpenApiDocument document) => JsonSerializer.Serialize(document, options);

	private static void UseYamlAliases(JsonTypeInfo typeInfo)
	{
		foreach (var property in typeInfo.Properties)
		{
			if ((property.AttributeProvider as MemberInfo)?.GetCustomAttribute<YamlMemberAttribute>()?.Alias is { } alias)
			{
				property.Name = alias;
			}
		}
	}
}
