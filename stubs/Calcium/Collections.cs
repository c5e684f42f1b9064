/*
 * Stand-in for the Calcium framework, which no registry serves; written from the project's callers.
 * A read-only observable collection of view models that follows a source collection of models:
 * every add, remove, move, replace or reset in the source is mirrored through the adapt function.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Calcium.Collections
{
	/// <summary>A list that announces its changes, as a chat's message list.</summary>
	public class ObservableList<T> : ObservableCollection<T>
	{
	}

	public static class CollectionExtensions
	{
		public static void AddRange<T>(this ICollection<T> collection, System.Collections.IEnumerable items)
		{
			ArgumentNullException.ThrowIfNull(items);
			foreach (var item in items)
				collection.Add((T)item!);
		}

		/// <summary>Inserts the items in order, the first at <paramref name="index"/>.</summary>
		public static void InsertRange<T>(this IList<T> list, System.Collections.IEnumerable items, int index)
		{
			ArgumentNullException.ThrowIfNull(items);
			foreach (var item in items)
				list.Insert(index++, (T)item!);
		}
	}

	public class ReadOnlyAdaptiveCollection<TTo, TFrom>
	{
		readonly Func<TFrom, TTo> adapt;
		readonly ObservableCollection<TTo> items = new();
		readonly ReadOnlyObservableCollection<TFrom> source;

		public ReadOnlyAdaptiveCollection(ReadOnlyObservableCollection<TFrom> source, Func<TFrom, TTo> adapt)
		{
			this.source = source ?? throw new ArgumentNullException(nameof(source));
			this.adapt = adapt ?? throw new ArgumentNullException(nameof(adapt));
			ReadOnlyObservableCollection = new ReadOnlyObservableCollection<TTo>(items);

			foreach (var item in source)
				items.Add(adapt(item));

			((INotifyCollectionChanged)source).CollectionChanged += OnSourceChanged;
		}

		public ReadOnlyObservableCollection<TTo> ReadOnlyObservableCollection { get; }

		void OnSourceChanged(object? sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					for (int i = 0; i < e.NewItems!.Count; i++)
						items.Insert(e.NewStartingIndex + i, adapt((TFrom)e.NewItems[i]!));
					break;

				case NotifyCollectionChangedAction.Remove:
					for (int i = 0; i < e.OldItems!.Count; i++)
						items.RemoveAt(e.OldStartingIndex);
					break;

				case NotifyCollectionChangedAction.Replace:
					for (int i = 0; i < e.NewItems!.Count; i++)
						items[e.NewStartingIndex + i] = adapt((TFrom)e.NewItems[i]!);
					break;

				case NotifyCollectionChangedAction.Move:
					items.Move(e.OldStartingIndex, e.NewStartingIndex);
					break;

				default:
					items.Clear();
					foreach (var item in source)
						items.Add(adapt(item));
					break;
			}
		}
	}
}
