/*
 * Lets one caller lead a piece of background work while callers who arrive meanwhile wait and
 * learn whether their need was covered. Arrivals go to nextQueue. Each SignalWorkComplete from the
 * running leader finishes the previous currentQueue with true, promotes the first live arrival to
 * leader (its task gets false) and moves the rest into currentQueue. A caller that gets false must
 * do the work and then call SignalWorkComplete, or the gate stays busy.
 */
namespace Galrobex.Platform.Threading;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// LeaderGate manages a 'current' generation of waiting threads, plus a 'next' generation for those
/// who arrive while busy. If no work is in progress, new threads start processing immediately (busy
/// => true) without a wait. If busy, new threads get a TCS that won't complete until the next
/// generation transitions to the current queue.
///
/// Only one user-facing method calls the underlying TaskCompletionSource to finish waiting threads:
///  - SignalWorkComplete().
///
/// The constructor optionally takes a delegate for internal logging, which helps debug multi-thread flows.
///
/// Usage:
/// 1) var shouldSkip = await leaderGate.ShouldSkipWorkAsync(token);
///    - If busy==false => .Result is false => the thread performs the work itself.
///    - If busy==true => awaited until "SignalWorkComplete()" transitions the next generation;
///      true => skip redundant background generation, false => the thread leads the new generation.
/// 2) leaderGate.SignalWorkComplete() => signals end of current generation and moves any pending threads
///    to the new current generation (if any remain).
/// </summary>
public class LeaderGate
{
    /// <summary>
    /// Guards busy and both queues; every read or change of them happens under this lock.
    /// </summary>
    private readonly object syncLock = new();

    /// <summary>
    /// Indicates if gate is busy with an existing generation or has just started a new one.
    /// </summary>
    private bool busy;

    /// <summary>
    /// The current generation of TCS instances awaiting signals.
    /// </summary>
    private readonly LinkedList<TaskCompletionSource<bool>> currentQueue = [];

    /// <summary>
    /// TCS instances arriving while busy => bound to next generation.
    /// </summary>
    private readonly LinkedList<TaskCompletionSource<bool>> nextQueue = [];

    /// <summary>
    /// Optional internal logging callback (may be null).
    /// </summary>
    private readonly Action<string>? log;

    /// <summary>
    /// Creates a LeaderGate with optional logging callback for debugging.
    /// </summary>
    /// <param name="log">Logging delegate, e.g. msg => Console.WriteLine(msg).</param>
    public LeaderGate(Action<string>? log = null)
    {
        this.log = log;
    }

    /// <summary>
    /// If busy==false => we set busy=true and immediately return false => thread processes a new generation.
    /// If busy==true => thread arrives late => we enqueue TCS in nextQueue => thread sees busy==true => waits.
    /// Once "SignalWorkComplete()" is called while busy==true, all current-generation TCS complete, and next-
    /// generation TCS + arrivals eventually move to the new current generation.
    /// </summary>
    public Task<bool> ShouldSkipWorkAsync(CancellationToken cancellationToken = default)
    {
        LinkedListNode<TaskCompletionSource<bool>> node;

        lock (syncLock)
        {
            if (!busy)
            {
                log?.Invoke("[TurnGate] Gate is idle => starting a NEW generation immediately.");
                // The caller that finds the gate idle becomes leader without waiting and owes a
                // SignalWorkComplete.
                busy = true;

                if (cancellationToken.IsCancellationRequested)
                {
                    return Task.FromCanceled<bool>(cancellationToken);
                }

                // busy==false => short-circuit => false so thread goes straight to its new generation logic.
                return Task.FromResult(false);
            }

            // Continuations run asynchronously, so completing this source in SignalWorkComplete
            // does not run the waiter's code on the signaling thread.
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The node is kept so the cancellation callback can find it later.
            node = nextQueue.AddLast(tcs);
            log?.Invoke("[TurnGate] Gate is busy => thread enqueued for the next generation.");
        }

        // A token that can never be canceled, such as the default, needs no callback.
        if (cancellationToken.CanBeCanceled)
        {
            var registration = cancellationToken.Register(() =>
            {
                lock (syncLock)
                {
                    // The entry is removed only while it is still in nextQueue. Once moved to
                    // currentQueue or dequeued as leader it is left in place, and TrySetCanceled
                    // below does nothing if the task already finished.
                    if (nextQueue.Contains(node.Value))
                    {
                        nextQueue.Remove(node);
                    }
                }
                node.Value.TrySetCanceled(cancellationToken);
            });
            node.Value.Task.ContinueWith(_ => registration.Dispose(), TaskScheduler.Default);
        }

        return node.Value.Task;
    }

    /// <summary>
    /// Indicates the end of the generation currently in progress.
    /// Logic:
    ///   - If not busy => ignore (error).
    ///   - If both queues are empty => busy=false.
    ///   - If currentQueue is empty but nextQueue has items => transition to a new current generation,
    ///     mark busy=true (the transitioned threads can do that new-generation work).
    ///   - If nextQueue is empty => signal all currentQueue TCS => busy=false
    ///   - If both non-empty => signal currentQueue => busy=true with the new generation
    /// </summary>
    public void SignalWorkComplete()
    {
        TaskCompletionSource<bool>? tcsNewGenSignal = null;
        List<TaskCompletionSource<bool>> completedTasks = [];
        lock (syncLock)
        {
            // When no leader is running, e.g. on a second call in a row, this returns with nothing
            // changed.
            if (!busy)
            {
                log?.Invoke("[TurnGate] MarkAsComplete called but gate not busy => ignoring.");
                return;
            }

            if (currentQueue.Count < 1 && nextQueue.Count < 1)
            {
                log?.Invoke("[TurnGate] No threads remaining => gate idle.");
                busy = false;
                return;
            }

            // Example: leader A runs while B, C and D arrive, so nextQueue holds B, C, D. Here B
            // gets false and leads, C and D move to currentQueue, and the gate stays busy.
            if (currentQueue.Count < 1 && nextQueue.Count > 0)
            {
                log?.Invoke("[TurnGate] Current generation empty => transitioning to next generation.");
                // Canceled arrivals at the head are discarded, so a canceled task is never picked
                // as leader.
                var candidateNewTcs = DequeueToFirstNonCanceled(nextQueue);
                while (nextQueue.Count > 0)
                {
                    currentQueue.AddLast(nextQueue.First!.Value);
                    nextQueue.RemoveFirst();
                }
                tcsNewGenSignal = candidateNewTcs;
                log?.Invoke($"[TurnGate] MarkAsComplete: next generation started with {currentQueue.Count} remaining task(s).");
            }
            else if (currentQueue.Count > 0 && nextQueue.Count < 1)
            {
                // Continuing the example, if nobody arrived while B worked, C and D get true and
                // the gate goes idle.
                log?.Invoke("[TurnGate] Next generation empty => signaling current generation.");
                while (currentQueue.Count > 0)
                {
                    completedTasks.Add(currentQueue.First!.Value);
                    currentQueue.RemoveFirst();
                }
                
                log?.Invoke("[TurnGate] MarkAsComplete: signaling all tasks in current generation.");
                // No one is left to lead, so the next ShouldSkipWorkAsync caller starts a
                // generation immediately.
                busy = false;
            }
            else if (currentQueue.Count > 0 && nextQueue.Count > 0)
            {
                // If E arrived while B worked, C and D get true because B's run covered them, E
                // gets false and leads, and currentQueue is left empty.
                log?.Invoke("[TurnGate] Current and next generations non-empty => processing both.");
                while (currentQueue.Count > 0)
                {
                    completedTasks.Add(currentQueue.First!.Value);
                    currentQueue.RemoveFirst();
                }

                var candidateNewTcs = DequeueToFirstNonCanceled(nextQueue);
                while (nextQueue.Count > 0)
                {
                    currentQueue.AddLast(nextQueue.First!.Value);
                    nextQueue.RemoveFirst();
                }

                tcsNewGenSignal = candidateNewTcs;
                // The logged count adds one for the new leader, which was already removed from
                // nextQueue.
                log?.Invoke($"[TurnGate] MarkAsComplete: signaling current generation and starting a new one with {currentQueue.Count + 1} thread(s).");
            }

            // The new leader's result is set under the lock, so its cancellation callback either
            // removed it from nextQueue first or finds its task already finished. Continuations run
            // asynchronously, so no waiter code runs while syncLock is held.
            tcsNewGenSignal?.TrySetResult(false);
        }

        // The remaining results are set after the lock is released; the new leader is released
        // before the skippers.
        foreach (var tcs in completedTasks)
        {
            tcs.TrySetResult(true);
        }
    }

    /// <summary>
    /// Dequeues the first non-canceled TCS from the queue. If all are canceled, returns null.
    /// </summary>
    private TaskCompletionSource<bool>? DequeueToFirstNonCanceled(LinkedList<TaskCompletionSource<bool>> queue)
    {
        // Only the head is searched; canceled entries after the chosen one stay in the queue and
        // are moved with the rest.
        while (queue.Count > 0)
        {
            var node = queue.First!;
            queue.RemoveFirst();
            if (!node.Value.Task.IsCanceled)
            {
                return node.Value; // Return the first non-canceled TCS found
            }
        }
        return null; // No non-canceled TCS found
    }

    /// <summary>
    /// Optional internal methods to check queue sizes for tests.
    /// </summary>
    internal int CurrentQueueSize
    {
        // Read under the lock so a test never sees a queue mid-change.
        get
        {
            lock (syncLock)
            {
                return currentQueue.Count;
            }
        }
    }

    internal int NextQueueSize
    {
        get
        {
            lock (syncLock)
            {
                return nextQueue.Count;
            }
        }
    }
}
