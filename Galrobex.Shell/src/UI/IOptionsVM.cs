/*
 * The options screen: the user options grouped by category, loaded on request.
 */
using Calcium.InversionOfControl;
using Calcium.UserOptionsModel;
using Galrobex.Shell.ApplicationModel.Messages;

namespace Galrobex.Shell.UI;

[DefaultType(typeof(OptionsVM), Singleton = true)]
public interface IOptionsVM : IShellViewModel
{
    List<GroupedList<IUserOptionReaderWriter>> UserOptionGroups { get; }

    void BeginLoad();

    void SaveOptions();
}
