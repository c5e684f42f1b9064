/*
 * Holds isolated storage settings and supplies the storage secret key, which is either set
 * directly or fetched once from the app secrets store. GetIsolatedStorageKeyAsync reads the field
 * without locking, then checks it again under a one-slot semaphore. Only one caller fetches the
 * secret, and the others wait and reuse it.
 */
using Calcium;
using Galrobex.Platform.AppSecretsModel;

namespace Galrobex.Platform.IsolatedStorageModel
{
    public class DirectoryManagerSettings : IDirectoryManagerSettings
    {
        private string? isolatedStorageKey;

        /// <summary>
        /// Setting the key before the first GetIsolatedStorageKeyAsync call skips the secrets
        /// lookup entirely; calling it later replaces the stored value.
        /// </summary>
        public void InitializeIsolatedStorageKeyToValue(string key)
        {
            AssertArg.IsNotNull(key, nameof(key));
            Volatile.Write(ref isolatedStorageKey, key);
        }

        public string IsolatedStorageAppSecretKey { get; } = "GalrobexIsolatedStorageKey";

        public string PathPrefix { get; set; } = "/home/";

        readonly SemaphoreSlim semaphoreSlim = new(1, 1);

        public async Task<string> GetIsolatedStorageKeyAsync(CancellationToken token = default)
        {
            var result = Volatile.Read(ref isolatedStorageKey);
            if (result is not null)
            {
                return result;
            }

            // Lock on the value because we might write to it.
            await semaphoreSlim.WaitAsync(token).NoSync();
            try
            {
                result = Volatile.Read(ref isolatedStorageKey);
                if (result is not null)
                {
                    return result;
                }

                var appSecrets = Dependency.Resolve<IAppSecrets>();
                result = await appSecrets.GetSecretOrThrowAsync(IsolatedStorageAppSecretKey).NoSync();
                // CompareExchange stores the fetched value only if the field is still null, so a
                // key written in the meantime by InitializeIsolatedStorageKeyToValue wins and is
                // what the next line returns. If the fetch throws, finally still releases the
                // semaphore and the field stays null, so a later call tries again.
                Interlocked.CompareExchange(ref isolatedStorageKey, result, null); // Thread-safe write
                result = Volatile.Read(ref isolatedStorageKey);
                return result;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
