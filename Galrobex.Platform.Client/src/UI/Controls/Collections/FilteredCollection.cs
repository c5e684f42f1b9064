/*
 * A read-only view of a source collection holding only the items that pass a filter, in source
 * order. It filters again whenever the source changes and, when asked to, whenever an item raises
 * a change for a property that matters to the filter.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Galrobex.Platform.UI.Controls.Collections;

public class FilteredCollection<T> : ReadOnlyObservableCollection<T>
{
	private readonly ReadOnlyObservableCollection<T> source;
	private readonly Func<T, bool> filter;
	private readonly Func<string?, bool>? refilterOnProperty;

	public FilteredCollection(ReadOnlyObservableCollection<T> collection, Func<T, bool> filter, Func<string?, bool>? refilterOnProperty = null)
		: base(new ObservableCollection<T>())
	{
		this.source = collection;
		this.filter = filter;
		this.refilterOnProperty = refilterOnProperty;

		foreach (T item in collection)
		{
			Watch(item);
		}

		((INotifyCollectionChanged)collection).CollectionChanged += OnSourceChanged;
		Refilter();
	}

	private void OnSourceChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		foreach (T item in e.NewItems ?? Array.Empty<T>())
		{
			Watch(item);
		}

		Refilter();
	}

	private void Watch(T item)
	{
		if (refilterOnProperty != null && item is INotifyPropertyChanged notifier)
		{
			notifier.PropertyChanged += (_, e) =>
			{
				if (refilterOnProperty(e.PropertyName) && source.Contains(item))
				{
					Refilter();
				}
			};
		}
	}

	private void Refilter()
	{
		IList<T> items = Items;
		items.Clear();

		foreach (T item in source.Where(filter))
		{
			items.Add(item);
		}
	}
}

public static class FilteredCollection
{
	public static FilteredCollection<T> Empty<T>()
		=> new(new ReadOnlyObservableCollection<T>([]), _ => true);
}
