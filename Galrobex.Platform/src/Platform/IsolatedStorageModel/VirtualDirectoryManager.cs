/*
 * Hands out one VirtualDirectory per space, creating it on the first request and keeping it in
 * memory for later calls. On a miss it fetches the isolated storage key from the settings, derives
 * a directory name from that key and the space ID, and joins the name onto the settings' path
 * prefix with VirtualPathUtility. Two dictionaries work as a pair: one maps a space ID to an
 * internal directory ID, and the other maps that ID to the directory object. A single-slot
 * semaphore serializes every call, so only one caller at a time runs the check-and-create step.
 */
using Calcium.Concurrency;
using Calcium.Logging;
using Galrobex.Platform.Security;
using Galrobex.Platform.Threading;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Galrobex.Platform.IsolatedStorageModel;

/// <summary>
///     An implementation of a directory manager which, provides, manages and
///     saves <see cref="VirtualDirectory" /> for spaces of the system.
/// </summary>
internal class VirtualDirectoryManager : IVirtualDirectoryManager
{
    /// <summary>
    ///     Represents a dictionary mapping integer keys to <see cref="VirtualDirectory" /> objects.
    /// </summary>
    private readonly Dictionary<int, VirtualDirectory> directories = new();

    /// <summary>
    ///     Represents a dictionary mapping space IDs to virtual directory IDs.
    /// </summary>
    private readonly Dictionary<int, int> userDirectories = [];

    /// <summary>
    ///     Semaphore
    /// </summary>
    private readonly SemaphoreSlim semaphoreSlim = new(1, 1);

    /// <summary>
    ///     Initializes a new instance of the <see cref="VirtualDirectoryManager" /> class with the provided
    ///     <see cref="DirectoryManagerSettings" />.
    /// </summary>
    /// <param name="settings">The <see cref="DirectoryManagerSettings" /> object to initialize this instance with.</param>
    public VirtualDirectoryManager(DirectoryManagerSettings settings)
    {
        Settings = settings;
    }

    /// <summary>
    ///     Gets the Settings property, which represents the settings used for the
    ///     <see cref="VirtualDirectoryManager" />.
    /// </summary>
    public DirectoryManagerSettings Settings { get; }

    /// <summary>
    ///     Gets the directory associated with a given space ID.
    /// </summary>
    /// <param name="spaceId">The ID of the space whose directory is to be retrieved.</param>
    /// <returns>A task representing the asynchronous operation, with the result being the directory associated with the space ID.</returns>
    public async Task<VirtualDirectory> GetSpaceDirectoryAsync(int spaceId)
    {
        // The lock is held until the method returns, including across the awaited key fetch, so a
        // second caller for the same space waits and then finds the cached entry instead of
        // creating another one.
        using var disposableLock = await semaphoreSlim
                                       .WaitAndReleaseOnDisposeAsync()
                                       .NoSync();

        if (!this.userDirectories.TryGetValue(spaceId, out var directoryId))
        {
            // The key is fetched only on a cache miss; later calls for a space that is already
            // cached never read the settings again.
            var isolatedStorageKey = await Settings.GetIsolatedStorageKeyAsync().NoSync();

            // A null, empty or whitespace key is rejected before any name is derived; nothing is
            // cached when this throws, so the next call for that space tries again.
            if (string.IsNullOrWhiteSpace(isolatedStorageKey))
            {
                throw new InvalidOperationException("Settings.IsolatedStorageKey cannot be null or white space.");
            }

            var directoryNameGenerator = new DirectoryNameGenerator(isolatedStorageKey);
            // The space ID is cast to ulong, so a negative ID such as -1 wraps to
            // 18446744073709551615 instead of failing; the "N" format writes the GUID as 32 hex
            // digits with no hyphens.
            var directoryName          = directoryNameGenerator.GetNameGuid((ulong)spaceId).ToString("N");

            var virtualDirectory = new VirtualDirectory
            {
	            VirtualPath = VirtualPathUtility.Join(Settings.PathPrefix, directoryName)
            };

            //- This allows us to generate a dictionary based on directories.Count.
            //  This is a very simple technique to ensure that two spaces' directory
            //  values don't overlap or one space's directory becomes some other space's
            //  directory because, for example, a directory list is rebuilt, either after a
            //  new directory is made or after we load all directories on startup
            //  & the load order is different.
            directoryId = this.directories.Count;

            // Both maps are written together while the lock is held, so every space ID in
            // userDirectories points to an entry in directories.
            this.userDirectories[spaceId] = directoryId;
            this.directories[directoryId] = virtualDirectory;

            return virtualDirectory;
        }

        // Reached only when a directory ID in userDirectories has no matching entry in
        // directories; the paired writes above keep the two maps in step.
        if (!this.directories.TryGetValue(directoryId, out var result))
        {
            throw new InvalidOperationException("Unable to located VirtualDirectory in collection.");
        }

        return result;
    }
}
