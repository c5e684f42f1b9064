using System.ComponentModel;
using Galrobex.CodeExecution.Implementation;
using Galrobex.CodeExecution.RuntimeHostSpecifications;
#if NET6_0_OR_GREATER
#nullable enable
#endif

namespace Galrobex.CodeExecution
{
    [DefaultValue(typeof(IsolatedRuntimeManager))]
    public interface IIsolatedRuntimeManager : IDisposable
    {
        ManagedIsolatedRuntime CreateRuntime(RuntimeCreationSpecification specification);
        bool InvalidateHost(HostSpecification specification);
    }
}
