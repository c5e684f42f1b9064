using System.Text.Json;
using System.Text.Json.Serialization;
using Velopack;

namespace Galrobex.Platform.ClientVersioning;

[JsonSourceGenerationOptions(UseStringEnumConverter = true)] // Needed to convert the enum to a string
[JsonSerializable(typeof(VelopackAssetType))]
public partial class MyJsonSerializerContext : JsonSerializerContext
{ }
