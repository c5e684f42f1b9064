/*
 * Exposes the RootVM that the window's content binds to; it starts as an instance resolved from
 * Dependency, and its setter raises change notification.
 */
using Calcium;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI
{
    public class MainWindowVM : VMBase
    {
        private RootVM rootVM = Dependency.Resolve<RootVM>();
        [SetsRequiredMembers]
        public MainWindowVM() 
            : base(() => "Main Window change this")
        {
        }

        public RootVM RootVM
        {
            get => rootVM;
            set => Set(ref rootVM, value);
        }
    }
}
