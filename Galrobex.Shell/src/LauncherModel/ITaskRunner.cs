/*
 * Runs one asynchronous operation on an argument and hands back its result.
 */
namespace Galrobex.Shell.LauncherModel;

public interface ITaskRunner<in TArgument, TResult>
{
    Task<TResult> GetResultAsync(TArgument argument);
}
