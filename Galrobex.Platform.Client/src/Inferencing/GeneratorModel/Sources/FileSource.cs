/*
 * Generator source read from a path. Path is virtual, and changes to it go through Set.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel.Sources;

public class FileSource : GeneratorSourceBase
{
    private string path;

    public virtual string Path
    {
        get => path;
        set => Set(ref path, value);
    }
}
