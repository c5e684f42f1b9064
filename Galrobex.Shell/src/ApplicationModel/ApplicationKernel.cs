/*
 * Holds the application's windows by key and tracks the active one, announcing each change of the
 * active window as an ActiveWindowChangedMessage through the messenger resolved from Dependency.
 */
using System.Collections.ObjectModel;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Services;

namespace Galrobex.Shell.ApplicationModel;
public class ApplicationKernel<TWindowKey> : ObservableBase{
    public ReadOnlyDictionary<TWindowKey, IWindow> Windows;
    private readonly Dictionary<TWindowKey, IWindow> windows = [];

    public ApplicationKernel() : base(true){
        // Windows wraps the same dictionary, so windows added later are visible through it.
        Windows = new ReadOnlyDictionary<TWindowKey, IWindow>(windows);
    }

    public void AddWindow(TWindowKey key,
                          IWindow window){
        // Dictionary.Add throws if the key is already registered.
        windows.Add(key, window);
    }

    private IWindow? activeWindow;
    public IWindow? ActiveWindow{
        get => activeWindow;
        set{
            // The previous window is captured before Set overwrites the field. A message goes out
            // only when Set reports a change, so assigning the same window publishes nothing.
            IWindow? previous = activeWindow;
            if (Set(ref activeWindow, value) == AssignmentResult.Success){

                Dependency.Resolve<IMessenger>().PublishAsync(new ActiveWindowChangedMessage(previous, activeWindow))
                                          .ConfigureAwait(false);
            }
        }
    }
}
