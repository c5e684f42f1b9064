/*
 * Connector reached at a URL; the default connector that the connector manager adds is one of
 * these.
 */
using System.Reflection;

namespace Galrobex.Platform.Inferencing.ConnectorModel.Connectors;

[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
public class WebConnector : ConnectorBase
{
    private string url;

    public string Url
    {
        get => url;
        set => Set(ref url, value);
    }
}
