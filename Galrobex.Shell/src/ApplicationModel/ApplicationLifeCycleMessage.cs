/*
 * Message carrying an application lifecycle state, exposed as State. FastResumeExpired is set by
 * the sender, and Cancelled can be set by any listener through Cancel.
 */
using Calcium.Messaging;

namespace Galrobex.Shell.ApplicationModel;

public class ApplicationLifeCycleMessage(object? sender, ApplicationLifeCycleState payload) :
    MessageBase<ApplicationLifeCycleState>(sender, payload){

    public ApplicationLifeCycleState State => Payload;

    /// <summary>
    /// This property defaults to false and only exists to signal to listeners
    /// that the application is performing a state change prematurely because
    /// the time TimeSincePaused has gone 
    /// beyond AppSettings.Instance.MaxResumeNoReload.
    /// When this property is true, the only valid value for State is Deactivating.
    /// </summary>
    public bool FastResumeExpired { get; set; }
    public bool Cancelled { get; private set; }

    /// <summary>
    /// Cancellation is one-way: nothing here sets Cancelled back to false.
    /// </summary>
    public void Cancel(){
        Cancelled = true;
    }
}
