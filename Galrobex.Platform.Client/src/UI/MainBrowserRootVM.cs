/*
 * Supplies the root browser view with its content, taking RootVM from the Calcium dependency
 * container when each instance is created.
 */
using Calcium.UIModel.Input;


using System.Diagnostics.CodeAnalysis;

using System.Net.Http.Json;
using System.Text.Json;

namespace Galrobex.Platform.UI;
/// <summary>
/// The view model for <see cref="MainBrowserRoot"/>.
/// </summary>
public class MainBrowserRootVM : VMBase
{
    private RootVM rootVM = Calcium.Dependency.Resolve<RootVM>();

    /// <summary>
    /// Creates an instance.
    /// </summary>
    [SetsRequiredMembers]
    public MainBrowserRootVM()
        : base(() => "Main browser view change this")
    {

    }

    public RootVM RootVM
    {
        get => rootVM;
        // Set assigns the value and notifies bindings, so the bound ContentControl shows the
        // replacement RootVM.
        set => Set(ref rootVM, value);
    }
}
