/*
 * A titled list of items that belong to one group, such as the options of one category; the title
 * is computed, so it can follow the UI language. ITabVM is a tab that a tabbed view shows.
 */
using System.ComponentModel;

namespace Galrobex.Shell.ApplicationModel.Messages;

public class GroupedList<T> : List<T>, INotifyPropertyChanged
{
    public GroupedList(object key, IEnumerable<T> items, Func<string> titleFunc)
        : base(items)
    {
        Key = key;
        TitleFunc = titleFunc ?? throw new ArgumentNullException(nameof(titleFunc));
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public object Key { get; }

    public Func<string> TitleFunc { get; }

    public string Title => TitleFunc();

    public long ListId { get; set; }

    public void RaiseOnTitlePropertyChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
}

public interface ITabVM
{
    string Title { get; }
}
