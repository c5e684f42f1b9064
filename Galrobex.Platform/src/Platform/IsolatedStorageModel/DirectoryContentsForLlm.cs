/*
 * A reduced view of DirectoryContents: it shares the same Items list object, fixes VirtualPath to
 * "./" and leaves out the physical path.
 */
namespace Galrobex.Platform.IsolatedStorageModel
{
    public class DirectoryContentsForLlm
    {
        public DirectoryContentsForLlm(DirectoryContents directoryContents)
        {
            VirtualPath = $"./";
            Items = directoryContents.Items;
        }

        public string VirtualPath { get; set; }

        public IList<DirectoryItemMessage> Items { get; set; }
    }
}
