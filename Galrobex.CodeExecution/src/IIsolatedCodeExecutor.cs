using System.ComponentModel;
#if NET6_0_OR_GREATER
#nullable enable
#endif

namespace Galrobex.CodeExecution
{
    [DefaultValue(typeof(IsolatedCodeExecutor))]
    public interface IIsolatedCodeExecutor : IDisposable
    {
        Task<ExecuteResult> Execute(ExecuteRequest executeRequest);
    }
}
