/*
 * Generator source reached at a web URL; setting Url goes through Set.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel.Sources;

public class WebSource : GeneratorSourceBase
{
    private string url;

    public string Url
    {
        get => url;
        set => Set(ref url, value);
    }
}
