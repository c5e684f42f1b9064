/*
 * Maps a view id to the action that shows that view, so content can be brought forward by id.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Shell.ViewLocatorModel;

[DefaultType(typeof(ViewLocator), Singleton = true)]
public interface IViewLocator : IDisposable
{
    void RegisterView(Guid viewId, Action<Guid> showViewAction);

    bool TryShowView(Guid viewId);
}
