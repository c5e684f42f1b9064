/*
 * Asynchronously returns packages keyed by package Id, each with a name, version and optional API
 * key.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Galrobex.CodeExecution.AssemblyModel
{
    public interface INuGetPackagesProvider
    {
        /// <summary>
        /// Returns a mapping of package Id -> <see cref="NuGetPackageInfo"/>.
        /// </summary>
        Task<IReadOnlyDictionary<string, NuGetPackageInfo>> GetPackagesAsync();
    }
}
