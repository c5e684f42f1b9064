/*
 * Defines the plugin's JSON contract. The request carries C# under "csharpCode", the response
 * carries the JSON return value, and CompilationError reports each error diagnostic with a 1-based
 * line and column.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;

public class ExecuteCodeRequest
{
    /// <summary>
    /// The plugin's blank-code check reuses this name so its error matches the JSON property.
    /// </summary>
    internal const string CsharpCodeJsonName = "csharpCode";

    [SchemaProperty(Required = true, Description = "The C# code to execute.")]
    [JsonPropertyName(CsharpCodeJsonName)]
    public string CSharpCode { get; set; }
}

public class ExecuteCodeResponse
{
    [SchemaProperty(Description =
            "The JSON serialized return value from the code that was executed. \r\n" +
            "If the specified 'csharpCode' did not include a return statement, then this property will not be present.\r\n" + 
            "If the specified 'csharpCode' threw an exception, then this property will also not be present.")]
    public string ReturnedResultInJsonFormat { get; set; }
}

public class CompilationError
{
    public required int LineNumber1Based { get; set; }

    public required int Character1Based { get; set; }

    public required string Error { get; set; }
}
