/*
 * A read-only view of a source collection ordered by a key, descending when asked, sorted again
 * whenever the source changes.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Galrobex.Platform.UI.Controls.Platforms.Collections;

public class SortedObservableCollection<T> : ReadOnlyObservableCollection<T>
{
	private readonly ReadOnlyObservableCollection<T> source;
	private readonly Func<T, IComparable> keySelector;
	private readonly bool descending;

	public SortedObservableCollection(ReadOnlyObservableCollection<T> source, Func<T, IComparable> keySelector, bool descending)
		: base(new ObservableCollection<T>())
	{
		this.source = source;
		this.keySelector = keySelector;
		this.descending = descending;

		((INotifyCollectionChanged)source).CollectionChanged += (_, _) => Sort();
		Sort();
	}

	private void Sort()
	{
		var sorted = descending
			? source.OrderByDescending(keySelector).ToList()
			: source.OrderBy(keySelector).ToList();

		Items.Clear();

		foreach (T item in sorted)
		{
			Items.Add(item);
		}
	}
}

/// <summary>
/// Names the entity collections that screens read from the collection service.
/// </summary>
public interface IEntityCollectionsService
{
	ReadOnlyObservableCollection<NotificationModel.CollectionMessages.NotificationMessage> Notifications { get; }
}
