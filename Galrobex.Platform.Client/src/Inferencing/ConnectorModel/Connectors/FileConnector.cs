/*
 * Connector identified by a path. Path is null until it is set, and the base constructor assigns
 * the id.
 */
using System.Reflection;
using Galrobex.Platform.Validation;

namespace Galrobex.Platform.Inferencing.ConnectorModel.Connectors;

[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
public class FileConnector : ConnectorBase
{
    private string path;

    public FileConnector()
    {
    }

    public string Path
    {
        get => path;
        set => Set(ref path, value);
    }
}
