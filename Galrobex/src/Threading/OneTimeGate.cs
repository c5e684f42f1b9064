/*
 * A thread-safe latch where flag is 0 while open: IsOpen atomically swaps 0 to 1, so exactly one
 * caller sees true until Reset stores 0 again, and Peak reads the state without taking it.
 */
namespace Galrobex.Threading;


/// <summary>
/// Thread safe gate which returns true only once.
/// </summary>
public class OneTimeGate
{
    private int flag;

    /// <summary>
    /// Checks if the gate is open. This will return true the first time it is called, and false subsequently.
    /// </summary>
    public bool IsOpen() => Interlocked.CompareExchange(ref flag, 1, 0) == 0;

    /// <summary>
    /// Resets the gate to allow the next call to <see cref="IsOpen"/> to return true.
    /// </summary>
    public void Reset() => Interlocked.Exchange(ref flag, 0);

    /// <summary>
    /// Gets the current state of the gate without changing it.
    /// </summary>
    public bool Peak() => Volatile.Read(in flag) == 0;
}
