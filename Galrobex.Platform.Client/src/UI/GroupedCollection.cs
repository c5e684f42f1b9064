/*
 * Mirrors a read-only observable source as a list of category groups and keeps them in step with
 * the source. Setting the required KeySelector rebuilds every group from the source. After that,
 * source CollectionChanged events add, remove or replace single items in their groups. A group is
 * created when the first item of its category arrives and dropped once it is empty. Dispose
 * unsubscribes from the source, after which the groups stop tracking it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Galrobex.Platform.UI
{
	/// <summary>
	/// A collection of items composed of other collection of items, grouped together as subsets.
	/// </summary>
	/// <typeparam name="TCategory">Type of value used in <see cref="KeySelector"/> to group items.</typeparam>
	/// <typeparam name="TItem">Type of items in each group.</typeparam>
	public class GroupedCollection< TCategory, TItem >:
		IDisposable
	{
		private readonly ReadOnlyObservableCollection< TItem > sourceCollection;

		/// <summary>
		/// This is null between construction and the required initializer, and source events in
		/// that window are ignored by the null check in OnSourceCollectionChanged.
		/// </summary>
		private Func< TItem, TCategory > keySelector;

		/// <summary>
		/// Selects the common, key category for each group.
		/// </summary>
		public required Func< TItem, TCategory > KeySelector {
			get => keySelector;
			[MemberNotNull( nameof( keySelector ) )]
			set {
				// Assigning the same delegate again skips the full rebuild.
				if ( keySelector == value )
					return;

				keySelector = value ?? throw new ArgumentNullException( nameof( value ) );
				RebuildGroups();
			}
		}

		/// <summary>
		/// Groups of items that share a common key, as defined by <see cref="KeySelector"/>.
		/// </summary>
		public ObservableCollection< Grouping< TCategory, TItem > > Groups { get; }

		public GroupedCollection( ReadOnlyObservableCollection< TItem > source )
		{
			sourceCollection = source ?? throw new ArgumentNullException( nameof( source ) );
			Groups           = [];

			( (INotifyCollectionChanged)sourceCollection ).CollectionChanged += OnSourceCollectionChanged;
		}

		#region Private methods

		/// <summary>
		/// Subscribed to <see cref="sourceCollection"/> for managing <see cref="Groups"/> changes.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Event arguments for the change.</param>
		private void OnSourceCollectionChanged( object? sender, NotifyCollectionChangedEventArgs e )
		{
			if ( keySelector == null )
				return;

			// Move actions have no case, so groups keep their current order.
			switch ( e.Action ) {
				case NotifyCollectionChangedAction.Add:
					if ( e.NewItems != null )
						foreach ( var newItem in e.NewItems.Cast< TItem >() )
							AddItemToGroup( newItem );
					break;

				case NotifyCollectionChangedAction.Remove:
					if ( e.OldItems != null )
						foreach ( var oldItem in e.OldItems.Cast< TItem >() )
							RemoveItemFromGroup( oldItem );
					break;

				case NotifyCollectionChangedAction.Reset:
					RebuildGroups();
					break;

				case NotifyCollectionChangedAction.Replace:
					if ( e.OldItems != null && e.NewItems != null )
					{
						var oldItems = e.OldItems.Cast< TItem >().ToArray();
						var newItems = e.NewItems.Cast< TItem >().ToArray();

						// Old and new items are paired by position. For example, replacing A in
						// category X with B in category Y removes A from X's group and appends B
						// to Y's group.
						for ( var i = 0; i < oldItems.Length; i++ )
							ReplaceItemInGroup( oldItems[ i ], newItems[ i ] );
					}

					break;
			}
		}

		private void AddItemToGroup( TItem item )
		{
			var key           = KeySelector( item );
			// Groups are found by a linear scan using default equality. A new category is appended
			// at the end of Groups, so group order follows the order in which categories first
			// appear.
			var existingGroup = Groups.FirstOrDefault( g => EqualityComparer< TCategory >.Default.Equals( g.Category, key ) );

			if ( existingGroup is null ) {
				existingGroup = new Grouping< TCategory, TItem >( key );
				Groups.Add( existingGroup );
			}

			existingGroup.Items.Add( item );
		}

		private void RemoveItemFromGroup( TItem item )
		{
			var key   = KeySelector( item );
			var group = Groups.FirstOrDefault( g => EqualityComparer< TCategory >.Default.Equals( g.Category, key ) );

			if ( group is null )
				return;

			// Only the first equal item is removed, so with duplicates in the source, each removal
			// takes out one copy.
			group.Items.Remove( item );

			// Dropping empty groups keeps Groups from ever showing a category with no items.
			if ( group.Items.Count == 0 )
				Groups.Remove( group );
		}

		private void ReplaceItemInGroup( TItem oldItem, TItem newItem )
		{
			var oldKey    = keySelector( oldItem );
			var newKey    = keySelector( newItem );
			var sameGroup = EqualityComparer< TCategory >.Default.Equals( oldKey, newKey );

			// With the same category, the item is swapped in place and keeps its position.
			// Otherwise it leaves its old group and goes to the end of the new one.
			if ( sameGroup ) {
				var group = Groups.FirstOrDefault( g => EqualityComparer< TCategory >.Default.Equals( g.Category, oldKey ) );

				if ( group != null ) {
					var index = group.Items.IndexOf( oldItem );
					if ( index >= 0 )
						group.Items[ index ] = newItem;
				}
			} else {
				RemoveItemFromGroup( oldItem );
				AddItemToGroup( newItem );
			}
		}

		private void RebuildGroups()
		{
			// Clearing first lets bindings on Groups see one reset before the rebuilt groups are
			// added one at a time.
			Groups.Clear();

			if ( KeySelector == null )
				return;

			// GroupBy yields keys in order of their first appearance in the source, and items in
			// source order within each key.
			var itemGroups = sourceCollection.GroupBy( KeySelector );
			foreach ( var itemGroup in itemGroups )
			{
				var group = new Grouping< TCategory, TItem >( itemGroup.Key );

				foreach ( var item in itemGroup )
					group.Items.Add( item );

				Groups.Add( group );
			}
		}
		
		/// <summary>
		/// The groups keep their current contents after unsubscribing.
		/// </summary>
		public void Dispose()
		{
			( (INotifyCollectionChanged)sourceCollection ).CollectionChanged	-= OnSourceCollectionChanged;
		}
		
		#endregion
	}
}
