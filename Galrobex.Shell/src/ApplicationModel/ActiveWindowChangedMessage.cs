/*
 * Carries the previously active and the newly active window; either may be null.
 */
using Calcium;

namespace Galrobex.Shell.ApplicationModel;

public class ActiveWindowChangedMessage(IWindow? oldWindow, IWindow? newWindow) {
    public IWindow? OldWindow { get; } = oldWindow;
    public IWindow? NewWindow { get; } = newWindow;
}
