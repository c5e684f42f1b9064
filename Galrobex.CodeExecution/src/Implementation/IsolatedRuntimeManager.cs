/*
 * Hands out runtimes that share one isolated host per distinct host specification, keeping the
 * host entries in a concurrent dictionary. CreateRuntime finds or builds the entry, acquires it,
 * builds a fresh WASI configuration from the run's preopened directories, and wraps the runtime
 * with the entry's Release delegate. If the entry refuses acquisition, a retry loop looks for a
 * replacement entry or installs one. InvalidateHost removes an entry and retires it, and Dispose
 * retires every entry; a runtime is built only on an entry whose TryAcquire succeeded.
 */
using System.Collections.Concurrent;
using DotNetIsolator;
using Galrobex.CodeExecution.RuntimeHostSpecifications;
using Wasmtime;

namespace Galrobex.CodeExecution.Implementation;

public sealed class IsolatedRuntimeManager
    : IIsolatedRuntimeManager, IDisposable
{
    /// <summary>
    /// Keyed by HostSpecification's value equality, so separate but equal specifications share one
    /// entry.
    /// </summary>
    readonly ConcurrentDictionary<HostSpecification, HostEntry> activeHosts = new();
    /// <summary>
    /// Set once by Dispose and checked on entry to CreateRuntime and InvalidateHost.
    /// </summary>
    bool isDisposed;

    public ManagedIsolatedRuntime CreateRuntime(RuntimeCreationSpecification specification)
    {
        ObjectDisposedException.ThrowIf(isDisposed, this);
        ArgumentNullException.ThrowIfNull(specification);

        // Under contention several threads may build a host, but only one resulting entry is
        // stored and returned to every caller; the spare copies are disposed.
        if (!activeHosts.TryGetValue(specification.HostSpecification, out HostEntry? hostEntry))
        {
            var builtEntry = new HostEntry(CreateHost(specification.HostSpecification));
            hostEntry = activeHosts.GetOrAdd(specification.HostSpecification, builtEntry);
            if (!ReferenceEquals(hostEntry, builtEntry))
            {
                builtEntry.DisposeIfInactive();
            }
        }

        // A caller can get an entry just before InvalidateHost removes and retires it; that entry
        // is the one this branch rejects.
        if (!hostEntry.TryAcquire())
        {
            // Host is retired, so do not mint a new runtime on it.
            return CreateRuntimeAfterRetiredHostDetected(specification, hostEntry);
        }

        try
        {
            // The configuration is built only after a successful acquire, so the Release in the
            // catch always matches an acquire.
            WasiConfiguration wasiConfiguration = BuildRuntimeWasiConfiguration(specification);
            var runtime = new IsolatedRuntime(hostEntry.Host, wasiConfiguration);
            // The acquisition is paired with the Release delegate handed to the wrapper.
            return new ManagedIsolatedRuntime(runtime, hostEntry.Release);
        }
        catch
        {
            // Expected failures (e.g. bad preopened directories) must not permanently
            // retire a healthy shared host entry.
            hostEntry.Release();
            throw;
        }
    }

    ManagedIsolatedRuntime CreateRuntimeAfterRetiredHostDetected(RuntimeCreationSpecification specification, HostEntry rejectedHostEntry)
    {
        // The loop ends only by returning a runtime or by an exception from host creation or
        // configuration.
        while (true)
        {
            // Another caller may already have put a different host into the dictionary.
            if (activeHosts.TryGetValue(specification.HostSpecification, out HostEntry? candidateEntry) && !ReferenceEquals(candidateEntry, rejectedHostEntry))
            {
                // If the candidate also refuses, the loop reads the dictionary again instead of
                // building a host.
                if (!candidateEntry.TryAcquire())
                {
                    continue;
                }

                try
                {
                    WasiConfiguration wasiConfiguration = BuildRuntimeWasiConfiguration(specification);
                    var runtime = new IsolatedRuntime(candidateEntry.Host, wasiConfiguration);
                    return new ManagedIsolatedRuntime(runtime, candidateEntry.Release);
                }
                catch
                {
                    // Configuration errors release the candidate without retiring it.
                    candidateEntry.Release();
                    throw;
                }
            }
            
            // The host is built before insertion, so a thread that loses the race has built a host
            // it then discards.
            var newEntry = new HostEntry(CreateHost(specification.HostSpecification));

            // GetOrAdd returns whatever entry is stored; a reference comparison tells whether this
            // thread's entry was the one stored.
            if (!ReferenceEquals(activeHosts.GetOrAdd(specification.HostSpecification, newEntry), newEntry))
            {
                // Winner inserted while we were building; dispose our spare copy and try again.
                newEntry.DisposeIfInactive();
                continue;
            }

            // If the new entry refuses acquisition, control falls out of this block and the loop
            // starts over.
            if (newEntry.TryAcquire())
            {
                try
                {
                    WasiConfiguration wasiConfiguration = BuildRuntimeWasiConfiguration(specification);
                    var runtime = new IsolatedRuntime(newEntry.Host, wasiConfiguration);
                    return new ManagedIsolatedRuntime(runtime, newEntry.Release);
                }
                catch
                {
                    // Configuration errors must release the new host.
                    newEntry.Release();
                    throw;
                }
            }
        }
    }

    public bool InvalidateHost(HostSpecification specification)
    {
        ObjectDisposedException.ThrowIf(isDisposed, this);
        ArgumentNullException.ThrowIfNull(specification);

        // Lookup is by value, so a new but equal specification finds the entry; false means
        // nothing was stored under it.
        if (!activeHosts.TryRemove(specification, out HostEntry? hostEntry))
        {
            return false;
        }

        // Removing before retiring means later CreateRuntime calls build a fresh host rather than
        // receive this one.
        hostEntry.Retire();
        return true;
    }

    public void Dispose()
    {
        if (isDisposed)
        {
            return;
        }

        // Set before retiring, so CreateRuntime and InvalidateHost throw ObjectDisposedException
        // from here on.
        isDisposed = true;

        foreach (KeyValuePair<HostSpecification, HostEntry> pair in activeHosts)
        {
            pair.Value.Retire();
        }

        activeHosts.Clear();
    }

    static IsolatedRuntimeHost CreateHost(HostSpecification specification)
    {
        ArgumentNullException.ThrowIfNull(specification);

        var isolatedRuntimeHost = new IsolatedRuntimeHost();

        foreach (AssemblyLoaderSpecification assemblyLoader in specification.AssemblyLoaders)
        {
            // Loaders are applied in list order, and one host may get several. Any other subclass
            // throws, so a new specification type needs a case here.
            switch (assemblyLoader)
            {
                case BinDirectoryAssemblyLoaderSpecification:
                    isolatedRuntimeHost.WithBinDirectoryAssemblyLoader();
                    break;
                case DirectoryAssemblyLoaderSpecification directoryAssemblyLoader:
                    isolatedRuntimeHost.WithDirectoryAssemblyLoader(directoryAssemblyLoader.DirectoryPath);
                    break;
                default:
                    throw new InvalidOperationException(
                        $"Unsupported {nameof(AssemblyLoaderSpecification)} type: {assemblyLoader.GetType().FullName}");
            }
        }

        return isolatedRuntimeHost;
    }

    static WasiConfiguration BuildRuntimeWasiConfiguration(RuntimeCreationSpecification specification)
    {
        // Every runtime gets the same argument, HOME, TMPDIR and the host's standard output and
        // error; only the preopened directories differ per run.
        WasiConfiguration wasiConfiguration = new WasiConfiguration()
                                              .WithArgs("dotnetisolator")
                                              .WithEnvironmentVariable("HOME", "/home/app")
                                              .WithEnvironmentVariable("TMPDIR", "/tmp")
                                              .WithInheritedStandardOutput()
                                              .WithInheritedStandardError()
            ;

        foreach (PreopenedDirectorySpecification directory in specification.PreopenedDirectories)
        {
            // Each call's return value is kept, so the loop works whether the configuration is
            // changed in place or returned new. Two specifications add two preopens, in list
            // order.
            wasiConfiguration = wasiConfiguration.WithPreopenedDirectory(
                directory.PhysicalPath
                , directory.VirtualPath
                , directory.Mutable
            );
        }

        return wasiConfiguration;
    }
}
