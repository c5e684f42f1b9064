/*
 * Contracts of the shell's view models: a view model that a region can hold and bring forward, a
 * dialog that asks to be closed, and an icon description.
 */
using System.Collections.ObjectModel;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.Commanding;

namespace Galrobex.Shell.UI;

public interface IShellViewModel : IRegionItem
{
    string Title { get; }
}

public interface IDialogVM
{
    string Title { get; }

    object Body { get; }

    ObservableCollection<ButtonVM> Buttons { get; }

    event EventHandler<CloseRequestedEventArgs>? CloseRequested;
}

public interface IIconVM
{
}
