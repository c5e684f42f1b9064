#if NET6_0_OR_GREATER
#nullable enable
#endif

namespace Galrobex.CodeExecution
{
    internal interface IStrategy<in TRequest, TResponse, in TContext>
    {
        Task<TResponse> ExecuteAsync(TRequest request, TContext context);
    }
}
