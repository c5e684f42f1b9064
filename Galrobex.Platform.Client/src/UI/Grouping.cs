/*
 * Holds one category value and a live collection of the items in it. Both are also exposed through
 * untyped ICollectionGrouping members, so code that doesn't know the generic types can read them.
 * The constructor rejects a null category, so CategoryObject's null check is never hit through the
 * shown code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.UI
{
	/// <summary>
	/// A group of items under a common category.
	/// </summary>
	/// <typeparam name="TCategory">Type of category for each group.</typeparam>
	/// <typeparam name="TItem">Type of category items.</typeparam>
	public class Grouping< TCategory, TItem >:
		ICollectionGrouping
	{
		/// <summary>
		/// Category for the group's items.
		/// </summary>
		public TCategory Category { get; }

		/// <summary>
		/// Items within the group.
		/// </summary>
		public ObservableCollection< TItem > Items { get; } = new ObservableCollection< TItem >();

		public Grouping( TCategory category )
		{
			var categoryRef = category;
			
			if ( categoryRef is null )
				throw new ArgumentNullException( nameof( category ) );
			
			Category = categoryRef;
		}

		#region ICollectionGrouping Interface Properties

		public Object CategoryObject {
			get {
				var category = Category;
				if ( category is null )
					throw new InvalidOperationException( "Category should not be null." );

				return category;
			}
		}

		/// <summary>
		/// Returns the Items collection itself, so later adds and removes show through this view.
		/// </summary>
		public IEnumerable ItemObjects => Items;

		#endregion
	}
}
