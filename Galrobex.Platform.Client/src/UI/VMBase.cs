/*
 * Base view model that gives derived classes the permissions service and the safe executor. Each
 * is resolved from the Dependency container the first time its property is read, not at
 * construction, and then reused for the life of the instance.
 */
using Calcium;
using Calcium.UIModel;
using Galrobex.Platform.Logging;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.SourceGeneration;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

/// <summary>
/// Base class used for view models.
/// </summary>
[GenerateMetadata]
public abstract partial class VMBase : ShellViewModelBase
{
    #region Fields

    /// <summary>
    /// A missing registration therefore shows up on first access to the property, not when the view
    /// model is created.
    /// </summary>
    private readonly Lazy<IPermissionsService> permissionsServiceLazy = new Lazy<IPermissionsService>(() => Dependency.Resolve<IPermissionsService>());
    private readonly Lazy<ISafeExecutor> safeExecutor = new Lazy<ISafeExecutor>(() => Dependency.Resolve<ISafeExecutor>());

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the VMBase class.
    /// </summary>
    /// <param name="titleFunc">A function providing the view's title.</param>
    protected VMBase(Func<string> titleFunc) : base(titleFunc)
    {
    }

    /// <summary>
    /// Initializes a new instance of the VMBase class.
    /// </summary>
    protected VMBase()
    {
    }

    #endregion

    protected IPermissionsService PermissionsService => permissionsServiceLazy.Value;

    /// <summary>
    /// Safe Executor service.
    /// </summary>
    protected ISafeExecutor SafeExecutor => safeExecutor.Value;
}
