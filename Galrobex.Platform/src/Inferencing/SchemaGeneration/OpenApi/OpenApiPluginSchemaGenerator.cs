/*
 * Describes a plugin interface to the model as an OpenAPI document: the plugin's name (from its
 * GenerateSchema attribute) is the title, and each method marked SchemaMethod is a POST path named
 * after the method in lower case, such as "/executecode", whose request body is the method's first
 * parameter and whose 200 response is its result (or the type SchemaReturnType names). Types marked
 * GenerateSchema are described once under components and referred to; the others are described in
 * place. A property's JSON name, and the description, format, pattern and requirement of its
 * SchemaProperty attribute, go into its schema. A property that SchemaPolymorphic marks is one of
 * the listed types, told apart by their "objectType" property, as the polymorphic JSON converter
 * reads and writes it.
 */
using System.Collections;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.SchemaGeneration.OpenApi;

public class OpenApiPluginSchemaGenerator
{
	private const string ApplicationJson = "application/json";
	private const string TypePropertyName = "objectType";

	public OpenApiDocument GenerateOpenApiSchema(Type pluginType)
	{
		var document = new OpenApiDocument
		{
			Info = new Info
			{
				Title = pluginType.GetCustomAttribute<GenerateSchemaAttribute>()?.Name ?? pluginType.Name,
				Version = "1.0.0",
			},
		};

		foreach (var method in pluginType.GetMethods().Where(m => m.IsDefined(typeof(SchemaMethodAttribute))))
		{
			var attribute = method.GetCustomAttribute<SchemaMethodAttribute>()!;
			var returnType = method.GetCustomAttribute<SchemaReturnTypeAttribute>()?.ReturnType ?? method.ReturnType;
			if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
			{
				returnType = returnType.GetGenericArguments()[0];
			}

			var parameter = method.GetParameters().FirstOrDefault();
			document.Paths["/" + (attribute.Name ?? method.Name).ToLowerInvariant()] = new PathItem
			{
				Post = new Operation
				{
					Summary = attribute.Description,
					RequestBody = parameter is null ? null! : new RequestBody
					{
						Content = new() { [ApplicationJson] = new MediaType { Schema = SchemaFor(parameter.ParameterType, document.Components) } },
					},
					Responses = new()
					{
						["200"] = new InlineResponse
						{
							Description = "OK",
							Content = new() { [ApplicationJson] = new MediaType { Schema = SchemaFor(returnType, document.Components) } },
						},
					},
				},
			};
		}

		return document;
	}

	private OpenApiSchema SchemaFor(Type type, Components components)
	{
		type = Nullable.GetUnderlyingType(type) ?? type;

		if (type == typeof(string) || type == typeof(char) || type == typeof(TimeSpan) || type == typeof(Uri))
			return new OpenApiSchema { Type = "string" };
		if (type == typeof(Guid))
			return new OpenApiSchema { Type = "string", Format = "uuid" };
		if (type == typeof(DateTime) || type == typeof(DateTimeOffset))
			return new OpenApiSchema { Type = "string", Format = "date-time" };
		if (type == typeof(bool))
			return new OpenApiSchema { Type = "boolean" };
		if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
			return new OpenApiSchema { Type = "number" };
		if (type.IsPrimitive)
			return new OpenApiSchema { Type = "integer" };
		if (type.IsEnum)
			return new OpenApiSchema { Type = type.IsDefined(typeof(FlagsAttribute)) ? "integer" : "string", AdditionalProperties = { ["enum"] = Enum.GetNames(type) } };
		if (type == typeof(object) || type == typeof(JsonElement) || typeof(IDictionary).IsAssignableFrom(type))
			return new OpenApiSchema { Type = "object" };

		if (typeof(IEnumerable).IsAssignableFrom(type))
		{
			var itemType = type.IsArray ? type.GetElementType()! : type.GetInterfaces().Append(type)
				.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0] ?? typeof(object);
			return new OpenApiSchema { Type = "array", Items = [SchemaFor(itemType, components)] };
		}

		var generateSchema = type.GetCustomAttribute<GenerateSchemaAttribute>();
		if (generateSchema is null)
		{
			return ObjectSchema(type, components);
		}

		string name = generateSchema.Name ?? type.Name;
		if (!components.Schemas.ContainsKey(name))
		{
			// Placed first, so a type that refers to itself finds its reference.
			components.Schemas[name] = new OpenApiSchema { Type = "object" };
			components.Schemas[name] = ObjectSchema(type, components);
		}

		return new OpenApiSchema { Reference = "#/components/schemas/" + name };
	}

	private OpenApiSchema ObjectSchema(Type type, Components components)
	{
		var schema = new OpenApiSchema { Type = "object", Properties = [], Required = [] };

		foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			if (property.GetMethod is not { IsPublic: true } || property.IsDefined(typeof(JsonIgnoreAttribute)) || property.GetIndexParameters().Length > 0)
				continue;

			var attribute = property.GetCustomAttribute<SchemaPropertyAttribute>();
			var polymorphic = property.GetCustomAttribute<SchemaPolymorphicAttribute>();
			string name = property.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? JsonNamingPolicy.CamelCase.ConvertName(property.Name);

			var propertySchema = polymorphic?.Types is { Length: > 0 } types
				? PolymorphicSchema(types, components)
				: SchemaFor(attribute?.RepresentAs ?? property.PropertyType, components);

			if (propertySchema.Reference is null)
			{
				propertySchema.Description = attribute?.Description;
				propertySchema.Format = attribute?.Format ?? propertySchema.Format;
				propertySchema.Pattern = (attribute as SchemaStringPropertyAttribute)?.Pattern;
			}
			else if (attribute?.Description is { } description)
			{
				propertySchema = new OpenApiSchema { Description = description, OneOf = [propertySchema] };
			}

			schema.Properties[name] = propertySchema;
			if (attribute?.Required == true)
				schema.Required.Add(name);
		}

		return schema;
	}

	private OpenApiSchema PolymorphicSchema(Type[] types, Components components)
	{
		var schema = new OpenApiSchema { OneOf = [], Discriminator = new Discriminator { PropertyName = TypePropertyName, Mapping = [] } };

		foreach (var type in types)
		{
			var reference = SchemaFor(type, components);
			string name = reference.Reference![(reference.Reference.LastIndexOf('/') + 1)..];
			var typeSchema = components.Schemas[name];
			typeSchema.Properties![TypePropertyName] = new OpenApiSchema { Type = "string", Description = $"Always '{name}'." };
			if (!typeSchema.Required!.Contains(TypePropertyName))
				typeSchema.Required.Insert(0, TypePropertyName);

			schema.OneOf.Add(reference);
			schema.Discriminator.Mapping![name] = reference.Reference;
		}

		return schema;
	}
}
