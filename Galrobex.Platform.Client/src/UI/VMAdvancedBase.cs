/*
 * Adds one-time data loading, validation and repeat-filtered logging to a view model. The first
 * time the view reports it is shown, OnViewShown calls Populate, which derived classes implement,
 * unless running in the designer. The error notifier and the filtered log are built lazily, on
 * first use. Validation runs through the DataErrorNotifier, which is built with this view model
 * and reaches ValidateAsync, whose default reports no errors.
 */
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Calcium.Logging;
using Calcium.UIModel;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Logging;
using Galrobex.Shell;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

/// <summary>
/// Base class used for view models.
/// </summary>
[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
#pragma warning disable CA1063
public abstract class VMAdvancedBase : VMBase, IInitializableViewModel, INotifyDataErrorInfo, IValidateData, IDisposable
{
    #region Fields

    #pragma warning disable CA2213
    private IObservableValue<string> titleObservable;
    private bool isDisposed;
    private readonly Lazy<DataErrorNotifier> errorNotifier;
    #pragma warning restore
    private readonly Lazy<SpamFreeLog> spamFreeLog;
    private readonly OneTimeGate shownGate = new OneTimeGate();

    #endregion

    #region Constructors

    /// <summary>
    /// Called only from OnViewShown, and never at design time; derived classes load their data
    /// here.
    /// </summary>
    protected abstract void Populate();

    /// <summary>
    /// Initializes a new instance of the VMAdvancedBase class.
    /// </summary>
    protected VMAdvancedBase() : this(titleFunc: null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the VMAdvancedBase class.
    /// </summary>
    /// <param name="titleFunc">A function providing the view's title.</param>
    protected VMAdvancedBase(Func<string> titleFunc) : base(titleFunc)
    {
        // Log is read inside the factory, so the wrapper uses whatever Log returns when
        // SpamFreeLog is first read, not when the constructor runs.
        spamFreeLog = new Lazy<SpamFreeLog>(() => new SpamFreeLog(Log));
        // This view model is passed as both arguments, so the notifier works against this object's
        // own validation methods.
        errorNotifier = new Lazy<DataErrorNotifier>(() => new DataErrorNotifier(this, this));
    }

    /// <summary>
    /// The title follows the observable: each change it announces is raised as a Title change.
    /// </summary>
    protected VMAdvancedBase(IObservableValue<string> titleObservable) : this(() => titleObservable.Value)
    {
        this.titleObservable = titleObservable;
        titleObservable.PropertyChanged += OnTitleObservableChanged;
    }

    #endregion

    #region Event Handlers

    private void OnTitleObservableChanged(object sender, PropertyChangedEventArgs e)
    {
        // Re-raised as a Title change so that bindings to Title refresh when the observable
        // changes.
        OnPropertyChanged(nameof(Title));
    }

    #endregion

    #region Dispose

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Repeat calls return at once because of the flag; detaching the handler stops titleObservable
    /// from keeping this view model referenced.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (isDisposed)
            return;

        if (disposing)
        {
            if (titleObservable != null)
            {
                titleObservable.PropertyChanged -= OnTitleObservableChanged;
                titleObservable = null;
            }
        }

        isDisposed = true;
    }

    #endregion

    void IInitializableViewModel.OnViewShown()
    {
        // Populate is reached only when the gate reports open.
        if (!shownGate.IsOpen())
            return;

        // Designer previews skip Populate, so no data loading runs there.
        if (UIEnvironment.DesignTime)
            return;

        Populate();
    }

    public DataErrorNotifier DataErrorNotifier => errorNotifier.Value;

    #region INotifyDataErrorInfo Implementation

    event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
    {
        // Subscribing goes through DataErrorNotifier, so the first subscriber creates the
        // notifier.
        add => DataErrorNotifier.ErrorsChanged += value;
        remove => DataErrorNotifier.ErrorsChanged -= value;
    }

    IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        => DataErrorNotifier.GetErrors(propertyName);

    /// <summary>
    /// Reading this also creates the notifier if it does not exist yet.
    /// </summary>
    public virtual bool HasErrors => DataErrorNotifier?.HasErrors ?? false;

    #endregion

    #region IValidateData Implementation

    public virtual async Task ValidateAllAsync()
    {
        await DataErrorNotifier.ValidateAllAsync();
    }

    /// <summary>
    /// Default for every property: an already completed task with an empty error list; override to
    /// add rules.
    /// </summary>
    public virtual Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value) => Task.FromResult(
        new ValidationCompleteEventArgs(
            propertyName,
            Array.Empty<DataValidationError>()
        )
    );

    #endregion

    protected ILog SpamFreeLog => spamFreeLog.Value;
}
#pragma warning restore
