/*
 * Holds the plugin's required directory and key settings; IsValid collects the names of unusable
 * ones for the constructor's error.
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;

public class CodeExecutionPluginSettings
{
    public required string IsolatedStorageDirectory { get; set; }

    public required string DirectoryNameGeneratorKey { get; set; }

    public required string IsolatedAssembliesDirectory { get; set; }

    public bool IsValid(out IList<string> invalidProperties)
    {
        invalidProperties = new List<string>();

        // Checks differ: the storage directory rejects whitespace, the key rejects null or empty,
        // and the assemblies directory rejects only null.
        if (string.IsNullOrWhiteSpace(this.IsolatedStorageDirectory))
            invalidProperties.Add(nameof(this.IsolatedStorageDirectory));

        if (string.IsNullOrEmpty(this.DirectoryNameGeneratorKey))
            invalidProperties.Add(nameof(this.DirectoryNameGeneratorKey));

        if (this.IsolatedAssembliesDirectory == null)
            invalidProperties.Add(nameof(this.IsolatedAssembliesDirectory));

        return !invalidProperties.Any();
    }
}
