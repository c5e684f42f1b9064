namespace Galrobex.Inferencing.PluginModel.Plugins.FileSystem
{
    public partial class FilePlugin : IFilePlugin
    {
    }
}
