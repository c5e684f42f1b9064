/*
 * Pairs a required virtual path with an integer CapacityMB, which defaults to 0.
 */
namespace Galrobex.Platform.IsolatedStorageModel
{
    public class VirtualDirectory
    {
        public required string VirtualPath { get; set; }

        public int CapacityMB { get; set; }
    }
}
