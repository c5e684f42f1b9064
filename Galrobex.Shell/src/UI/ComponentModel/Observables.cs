/*
 * Observable values for titles and other text that follow a view model. PropertyObservable reads
 * a value from an object and announces a change whenever that object raises one.
 * ComputedObservable computes its value from other observable values; the ones read while it
 * computes are remembered, and a change in any of them announces a change of its own.
 */
using System.ComponentModel;
using Calcium.ComponentModel;
using Calcium.UIModel;

namespace Galrobex.Shell.UI.ComponentModel;

public class PropertyObservable<T> : ObservableBase, IObservableValue<T>
{
	private readonly Func<T> getter;

	public PropertyObservable(INotifyPropertyChanged owner, Func<T> getter)
	{
		this.getter = getter;
		owner.PropertyChanged += (_, _) => OnPropertyChanged(nameof(Value));
	}

	public T Value
	{
		get
		{
			ObservableReads.Record(this);
			return getter();
		}
	}
}

public class ComputedObservable<T> : ObservableBase, IObservableValue<T>
{
	private readonly Func<T> compute;
	private readonly HashSet<INotifyPropertyChanged> sources = [];

	public ComputedObservable(Func<T> compute)
	{
		this.compute = compute;
		_ = Value;
	}

	public T Value
	{
		get
		{
			ObservableReads.Record(this);
			var (result, reads) = ObservableReads.Collect(compute);

			foreach (var source in reads)
			{
				if (source != this && sources.Add(source))
				{
					source.PropertyChanged += (_, _) => OnPropertyChanged(nameof(Value));
				}
			}

			return result;
		}
	}
}

/// <summary>
/// Records which observable values are read on this thread while a computed value is computed.
/// </summary>
static class ObservableReads
{
	[ThreadStatic]
	private static List<INotifyPropertyChanged>? current;

	internal static void Record(INotifyPropertyChanged value) => current?.Add(value);

	internal static (T Result, List<INotifyPropertyChanged> Reads) Collect<T>(Func<T> compute)
	{
		var outer = current;
		var reads = new List<INotifyPropertyChanged>();
		current = reads;

		try
		{
			return (compute(), reads);
		}
		finally
		{
			current = outer;
		}
	}
}
