/*
 * Fetches a named secret asynchronously through one shared AppSecrets instance.
 */
using Calcium.InversionOfControl;
using System.Threading.Tasks;

namespace Galrobex.Platform.AppSecretsModel
{
    [DefaultType(typeof(AppSecrets),Singleton =true)]
    public interface IAppSecrets
    {
        Task<string> GetSecretAsync(string key);
    }
}
