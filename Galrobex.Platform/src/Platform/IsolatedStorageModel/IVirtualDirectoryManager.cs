/*
 * Returns a space's VirtualDirectory by spaceId. Unlike most other defaults here, the
 * VirtualDirectoryManager registration does not set Singleton.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.IsolatedStorageModel;

[DefaultType(typeof(VirtualDirectoryManager))]
public interface IVirtualDirectoryManager
{
    Task<VirtualDirectory> GetSpaceDirectoryAsync(int spaceId);
}
