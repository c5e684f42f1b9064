/*
 * Generator source identified by a URL, with changes applied through the observable Set call.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel.Sources;

public class InstanceSource : GeneratorSourceBase
{
    private string url;

    public string Url
    {
        get => url;
        set => Set(ref url, value);
    }
}
