/*
 * Lets one caller lead a repeating loop. The first IsBusy returns false and sets busy; later calls
 * return true but clear finished, which makes the leader's next ShouldLoop allow another pass.
 * ShouldLoop frees the gate only after a pass with no new arrivals; OnException frees it at once.
 */
namespace Galrobex.Platform.Threading;

public class BusyGate
{
    public bool IsBusy()
    {
        lock (processingLock)
        {
            finished = false;
            if (busy)
            {
                return true;
            }

            busy = true;
        }
        return false;
    }

    public bool ShouldLoop()
    {
        lock (processingLock)
        {
            if (finished)
            {
                busy = false;
                return false;
            }

            finished = true;
        }
        return true;
    }

    public void OnException()
    {
        lock (processingLock)
        {
            finished = false;
            busy = false;
        }
    }

    private bool finished;
    // This should be set to false before the processing loop exits.
    private bool busy;
    private readonly object processingLock = new();
}
