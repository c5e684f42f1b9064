/*
 * Reference-counts the users of one isolated runtime host so the host is disposed only after it
 * has been retired and its last user has released it. TryAcquire increments the count unless the
 * entry is retired, Release decrements it, and Retire sets the flag. Whichever of Release or
 * Retire sees a zero count with the flag set disposes the host, and the disposed flag limits that
 * to a single Dispose call.
 */
using System;
using System.Threading;
using DotNetIsolator;

namespace Galrobex.CodeExecution;

internal sealed class HostEntry
{
    private readonly IsolatedRuntimeHost host;
    private int activeRuntimeCount;
    private int isRetired;
    private int isDisposed;
    public HostEntry(IsolatedRuntimeHost host)
    {
        this.host = host ?? throw new ArgumentNullException(nameof(host));
    }
    public IsolatedRuntimeHost Host => this.host;
    public bool TryAcquire()
    {
        while (true)
        {
            if (Volatile.Read(ref this.isRetired) != 0)
            {
                return false;
            }
            var currentCount = Volatile.Read(ref this.activeRuntimeCount);
            if (Interlocked.CompareExchange(ref this.activeRuntimeCount, currentCount + 1, currentCount) == currentCount)
            {
                // Retire may have run between the flag check and the increment. Undoing the
                // increment then lets Release dispose the host if this was the last count.
                if (Volatile.Read(ref this.isRetired) == 0)
                {
                    return true;
                }
                this.Release();
                return false;
            }
        }
    }
    public void Release()
    {
        var newCount = Interlocked.Decrement(ref this.activeRuntimeCount);
        if (newCount < 0)
        {
            throw new InvalidOperationException("The host runtime count fell below zero.");
        }
        if (newCount == 0 && Volatile.Read(ref this.isRetired) != 0)
        {
            this.DisposeIfInactive();
        }
    }
    public void Retire()
    {
        _ = Interlocked.Exchange(ref this.isRetired, 1);
        if (Volatile.Read(ref this.activeRuntimeCount) == 0)
        {
            this.DisposeIfInactive();
        }
    }
    public void DisposeIfInactive()
    {
        if (Volatile.Read(ref this.activeRuntimeCount) != 0)
        {
            return;
        }
        if (Interlocked.Exchange(ref this.isDisposed, 1) != 0)
        {
            return;
        }
        this.host.Dispose();
    }
}
