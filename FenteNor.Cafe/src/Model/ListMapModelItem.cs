using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Represents a list map model item that handles itself as a list in which every item is guaranteed to have a unique id.
	/// </summary>
    public class ListMapModelItem<T> : ModelItem, IListMapModelItemInternal, IListMapModelItem<T>
		where T : IModelItem
    {
		//---- fields --------------------------------------------------------------------------------------------------
		// the dictionary that manages the items
        protected IDictionary<string, T> itemMap;

		// the list
        protected IList<T> itemList;

		// the handlers of the CollectionChanged event
		private NotifyCollectionChangedEventHandler collectionChanged;

		//---- initialization and cleanup ------------------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the ListMapModelItem class.
        /// </summary>
        public ListMapModelItem(IModelProperty parentProperty, IModelItemType itemType, bool neverCommitted)
			: base(parentProperty, itemType)
        {
			NeverCommitted = neverCommitted;
        }

		//---- overall all list and map methods implementation ---------------------------------------------------------

        /// <summary>
        /// Removes all items from the list and marks them all for delete.
        /// </summary>
        public void Clear()
        {
            EnsureLoaded();

            // The snapshot is needed because Disconnect removes items from ItemList while the loop
            // runs; enumerating ItemList directly would fail on the first removal.
            T[] copyItems = new T[ItemList.Count];
            ItemList.CopyTo(copyItems, 0);

			// The same id names the items property in every list map; all item operations below go
			// through that property rather than editing ItemList or ItemMap directly.
			IModelItemPropertyInternal itemProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;

            foreach (T item in copyItems)
            {
				// Marking comes before disconnecting so the item is still recorded as a delete
				// candidate when it leaves the list.
				itemProperty.MarkForDelete(item as IModelItemInternal);
				itemProperty.Disconnect(item as IModelItemInternal);
				// On an empty list the loop body never runs, so Modified stays as it was, yet the
				// Reset event below is still raised.
				Modified = true;
            }

			// A single Reset is raised instead of one Remove per item, so listeners must re-read
			// the whole list.
			if (collectionChanged != null)
			{
				NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
				collectionChanged(this, e);
			}
        }

        /// <summary>
        /// Gets the number of elements contained in the list.
        /// </summary>
        public int Count
        {
            get
            { 
                EnsureLoaded();
                return ItemList.Count;
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        public T this[int index]
        {
            get 
            { 
                EnsureLoaded();
                return ItemList[index]; 
            }

            set
            {
                // Setting by index has no effect on a list that is not ordered; the call returns
                // silently.
                if (IsOrdered)
                {
                    EnsureLoaded();

                    T oldItem = ItemList[index];

                    IModelItemPropertyInternal itemProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;

                    // The old item is disconnected before the new one is connected at the same
                    // index, so the slot is replaced rather than shifted.
                    itemProperty.Disconnect(oldItem as IModelItemInternal, index);
                    itemProperty.Connect(value as IModelItemInternal, index);

                    // The old item is marked for delete and the new one unmarked, so an item moved
                    // back into the list is not deleted on commit.
                    itemProperty.MarkForDelete(oldItem as IModelItemInternal);
                    itemProperty.UnmarkForDelete(value as IModelItemInternal);

                    // A replaced last slot hands the IsLastItem flag from the old item to the new
                    // one, and listeners are told of the replacement.
                    Modified = true;

                    if (index == Count - 1)
                    {
                        UpdateIsLastItemProperty(oldItem as ListModelItem, value as ListModelItem);
                    }

                    if (collectionChanged != null)
                    {
                        NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index);
                        collectionChanged(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Determines the index of a specific item in the list.
        /// </summary>
        int IList<T>.IndexOf(T item)
        {
            EnsureLoaded();
            return ItemList.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the list at the specified index. The item gets un-deleted and marked as modified 
        /// if the list is ordered.
        /// </summary>
        void IList<T>.Insert(int index, T item)
        { 
            // Insert on a list that is not ordered is silently ignored.
            if (IsOrdered)
            {
                EnsureLoaded();

                IModelItemPropertyInternal itemProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;

                itemProperty.UnmarkForDelete(item as IModelItemInternal);
                itemProperty.Connect(item as IModelItemInternal, index);
                
				// mark this list as modified
                Modified = true;

				// Count is read after Connect, so it already includes the new item; with 3 items
				// before and index 3, Count - 1 is 3 and the item became last.
				if (index == Count - 1)
				{
					// Passing null as the first argument lets the helper clear the flag on the
					// item now at Count - 2, the previous last item.
					UpdateIsLastItemProperty(null, item as ListModelItem);
				}
				else
				{
					// An item inserted before the end is cleared of the flag, and the current last
					// item is looked up and kept marked.
					UpdateIsLastItemProperty(item as ListModelItem, null);
				}

				if (collectionChanged != null)
				{
					NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);
					collectionChanged(this, e);
				}
            }
        }

        /// <summary>
        /// Removes the item at the specified index from the list.
        /// </summary>
        void IList<T>.RemoveAt(int index)
        { 
            EnsureLoaded();

            T item = ItemList[index];

            IModelItemPropertyInternal itemProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;

            itemProperty.MarkForDelete(item as IModelItemInternal);
            itemProperty.Disconnect(item as IModelItemInternal, index);

            // mark this list as modified
            Modified = true;

            // Count is read after Disconnect; removing index 4 from 5 items leaves Count 4,
            // meaning the last item was removed and the new last one must be flagged.
            if (index == Count)
			{
				UpdateIsLastItemProperty(null, null);
			}

			if (collectionChanged != null)
			{
				NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
				collectionChanged(this, e);
			}
        }

        /// <summary>
        /// Determines whether the list is read-only.
        /// </summary>
        bool System.Collections.Generic.ICollection<T>.IsReadOnly
        {
            get
            {
                EnsureLoaded();
                return ItemList.IsReadOnly;
            }
        }

        /// <summary>
        /// Removes the specified item from the list.
        /// </summary>
        bool System.Collections.Generic.ICollection<T>.Remove(T item)
        {
            // Unlike Insert and the index setter, removal works whether or not the list is
            // ordered.
            return RemoveInternal(item as IModelItemInternal);
        }

        /// <summary>
        /// Adds the specified item to the list. No effect for a not ordered list.
        /// </summary>
        void System.Collections.Generic.ICollection<T>.Add(T item)
        {
            AddInternal(item as IModelItemInternal);
        }

        /// <summary>
        /// Determines whether the list contains a specific model item by using the item's id.
        /// </summary>
        bool System.Collections.Generic.ICollection<T>.Contains(T item)
        {
            EnsureLoaded();
            // Containment is decided by id, so a different instance with the same id counts as
            // contained.
            return ItemMap.ContainsKey(item.Id);
        }

        /// <summary>
        /// Copies the entire model item list to a compatible one-dimensional array, starting at a particular index. 
        /// </summary>
        void System.Collections.Generic.ICollection<T>.CopyTo(T[] array, int index)
        {
            EnsureLoaded();
            ItemList.CopyTo(array, index);
        }

        /// <summary>
        /// Gets an enumerator that allows iteration through the list. 
        /// </summary>
        IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
        {
            EnsureLoaded();
            // The wrapper casts each element to T so the non-generic list enumerator can serve
            // IEnumerator<T>.
            return new ModelItemCollectionEnumerator(ItemList.GetEnumerator());
        }

        /// <summary>
        /// Gets an enumerator that allows iteration through the list. 
        /// </summary>
        private IEnumerator GetEnumerator()
        {
            EnsureLoaded();
            return ItemList.GetEnumerator();
        }

        /// <summary>
        /// Gets an enumerator that allows iteration through the list. 
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            EnsureLoaded();
            return new ModelItemCollectionEnumerator(ItemList.GetEnumerator());
        }

		/// <summary>
		/// The event occurs if the list is changed.
		/// </summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged
		{
			add
			{
				// The add and remove accessors update the delegate lock-free: they retry
				// CompareExchange until no other thread changed the field between read and write.
				System.Collections.Specialized.NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = collectionChanged;
				System.Collections.Specialized.NotifyCollectionChangedEventHandler previousHandler;

				do
				{
					previousHandler = notifyCollectionChangedEventHandler;
					NotifyCollectionChangedEventHandler handler2 = previousHandler + value;
					// CompareExchange returns the value it found; when that differs from
					// previousHandler another thread won the race and the loop starts again from
					// that value.
					notifyCollectionChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref collectionChanged, handler2, previousHandler);
				} while (notifyCollectionChangedEventHandler != previousHandler);
			}

			remove
			{
				System.Collections.Specialized.NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = collectionChanged;
				System.Collections.Specialized.NotifyCollectionChangedEventHandler previousHandler;

				do
				{
					previousHandler = notifyCollectionChangedEventHandler;
					NotifyCollectionChangedEventHandler handler2 = previousHandler - value;
					notifyCollectionChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref collectionChanged, handler2, previousHandler);
				} while (notifyCollectionChangedEventHandler != previousHandler);
			}
		}

		//---- methods and properties for IListMapModelItem<T> ---------------------------------------------------------

        /// <summary>
        /// Gets the model item by using it's id.
        /// </summary>
        public T this[string id]
        { 
            get 
            { 
                EnsureLoaded();
				// Returns default(T) for a null id or an unknown id instead of throwing.
				T item = default(T);

				if (id != null)
				{
					ItemMap.TryGetValue(id, out item);
				}

				return item;
            }
        }

        /// <summary>
        /// Determines whether the list contains a specific model item by using the item's id.
        /// </summary>
        bool IListMapModelItem<T>.ContainsId(string id)
        {
            EnsureLoaded();
            return ItemMap.ContainsKey(id);
        }

		//---- methods for sorting the list ----------------------------------------------------------------------------

		/// <summary>
		/// Sorts the list according to the given key selector and comparer.
		/// </summary>
		public void Sort<TKey>(
			Func<T, TKey> selector,
			IComparer<TKey> comparer,
			bool ascending)
		{
			// An empty list is left untouched, which also keeps the ItemList[Count - 1] reads
			// below in range.
			if (0 < ItemList.Count)
			{
				T[] copyItems = ItemList.ToArray();

				// keep track whether the last item changed
				ListModelItem mi = ItemList[ItemList.Count - 1] as ListModelItem;

				// clear and refill the list
				ItemList.Clear();

				// OrderBy and OrderByDescending are stable, so items with equal keys keep their
				// previous relative order.
				if (ascending)
				{
					foreach (T item in copyItems.OrderBy(selector, comparer))
					{
						ItemList.Add(item);
					}
				}
				else
				{
					foreach (T item in copyItems.OrderByDescending(selector, comparer))
					{
						ItemList.Add(item);
					}
				}

				// now check whether the last item has changed, if so update its IsLastItem property accordingly
				ListModelItem miAfter = ItemList[ItemList.Count - 1] as ListModelItem;

				// If the same item stays last, no flag changes are needed.
				if (mi != miAfter)
				{
					UpdateIsLastItemProperty(mi, miAfter);
				}

				// set modified flags
				if (IsOrdered)
				{
					Modified = true;

					IModelItemPropertyInternal itemsProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;
					// The items property is flagged too, not only this list, so the reordering is
					// seen as a change to its content.
					itemsProperty.Modified = true;
				}
			}
		}

		/// <summary>
		/// Sorts the list according to the given key selectors and comparers.
		/// </summary>
		public void Sort<TKey1, TKey2>(
			Func<T, TKey1> selector1,
			IComparer<TKey1> comparer1,
			bool ascending1,
			Func<T, TKey2> selector2,
			IComparer<TKey2> comparer2,
			bool ascending2)
		{
			// Same steps as the single-key Sort; the second key only breaks ties left by the
			// first.
			if (0 < ItemList.Count)
			{
				T[] copyItems = ItemList.ToArray();

				// keep track whether the last item changed
				ListModelItem mi = ItemList[ItemList.Count - 1] as ListModelItem;

				// clear and refill the list
				ItemList.Clear();

				if (ascending1)
				{
					if (ascending2)
					{
						foreach (T item in copyItems.OrderBy(selector1, comparer1).ThenBy(selector2, comparer2))
						{
							ItemList.Add(item);
						}
					}
					else
					{
						foreach (T item in copyItems.OrderBy(selector1, comparer1).ThenByDescending(selector2, comparer2))
						{
							ItemList.Add(item);
						}
					}
				}
				else
				{
					if (ascending2)
					{
						foreach (T item in copyItems.OrderByDescending(selector1, comparer1).ThenBy(selector2, comparer2))
						{
							ItemList.Add(item);
						}
					}
					else
					{
						foreach (T item in copyItems.OrderByDescending(selector1, comparer1).ThenByDescending(selector2, comparer2))
						{
							ItemList.Add(item);
						}
					}
				}

				// now check whether the last item has changed, if so update its IsLastItem property accordingly
				ListModelItem miAfter = ItemList[ItemList.Count - 1] as ListModelItem;

				if (mi != miAfter)
				{
					UpdateIsLastItemProperty(mi, miAfter);
				}

				// set modified flags
				if (IsOrdered)
				{
					Modified = true;

					IModelItemPropertyInternal itemsProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;
					itemsProperty.Modified = true;
				}
			}
		}

		/// <summary>
		/// Sorts the ListMapModelItem according to the required SortOrder defined by the ListMapModelItemType.
		/// </summary>
		public void Sort()
		{
			// Sorting by the type's sort order is delegated to the item that owns the property
			// holding this list; without such an owner nothing happens.
			IModelItemInternal p = ParentObject.ParentObject as IModelItemInternal;

			if (p != null)
			{
				p.HandleListMapModelItemSort(this);
			}
		}

		//---- IListMapModelItem members -------------------------------------------------------------------------------

        /// <summary>
        /// Gets the model item by using it's id.
        /// </summary>
        IModelItem IListMapModelItem.this[string id]
		{
			get
			{
				return this[id];
			}
		}

		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		IModelItem IListMapModelItem.this[int index]
        {
            get
            { 
                return this[index];
            }

            set
            {
                // The cast throws InvalidCastException when value is not a T; this is checked
                // before IsOrdered, so it throws even for a list that is not ordered.
                this[index] = (T)value;
            }
        }

        /// <summary>
        /// Determines whether the list contains a specific model item by using the item's id.
        /// </summary>
        bool IListMapModelItem.ContainsId(string id)
        {
            EnsureLoaded();
            return ItemMap.ContainsKey(id);
        }

        /// <summary>
        /// Gets the number of elements contained in the list.
        /// </summary>
        int IListMapModelItem.Count
        {
            get
            {
                EnsureLoaded();
                return ItemList.Count;
            }
        }

        /// <summary>
        /// Adds a model item to the list. No effect for a not ordered list.
        /// </summary>
        void IListMapModelItem.Add(IModelItem item)
        {
            AddInternal(item as IModelItemInternal);
        }

        /// <summary>
        /// Removes a model item from the list.
        /// </summary>
        bool IListMapModelItem.Remove(IModelItem item)
        {
            return RemoveInternal(item as IModelItemInternal);
        }

        /// <summary>
        /// Creates an item of the same type as the items in the parents list.
        /// </summary>
        IModelItem IListMapModelItem.CreateItem()
        {
            IModelItemInternal item = null;

            ModelItemPropertyType collectionPropertyType = ItemType.PropertyTypes[CafeModelConstants.IdItemListMap] as ModelItemPropertyType;
            IModelItemType itemType = collectionPropertyType.ItemType;
            // The new item is created as never committed and marked loaded, so it is not fetched
            // from storage, but it is not added to the list here.
            item = itemType.CreateInstance(neverCommitted: true) as IModelItemInternal;
            item.Loaded = true;

            return item;
        }

		//---- IListMapModelItemInternal members -----------------------------------------------------------------------

        /// <summary>
        /// Retrieves the map containing the items.
        /// </summary>
        public IDictionary<string, T> ItemMap
        {
            get 
            { 
                // The map is fetched once from the items property, which is loaded first; the
                // cached reference then stays the same as the property's map.
                if (itemMap == null)
                {
                    ModelItemListMapProperty<T> property = GetProperty(CafeModelConstants.IdItemListMap) as ModelItemListMapProperty<T>;
                    property.EnsureLoaded();
                    itemMap = property.Map;
                }

                return itemMap;
            }
        }

        /// <summary>
        /// Retrieves the list containing the items.
        /// </summary>
        public IList<T> ItemList
        {
            get 
            { 
                if (itemList == null)
                {
                    ModelItemListMapProperty<T> property = GetProperty(CafeModelConstants.IdItemListMap) as ModelItemListMapProperty<T>;
                    property.EnsureLoaded();
                    itemList = property.List;
                }

                return itemList;
            }
        }

		/// <summary>
		/// Gets a value indicating whether the collection is ordered and permits operations on edits.
		/// </summary>
		public bool IsOrdered
		{
			get
			{
				// Use the property to obtain the MapType from Definitions
				IModelItemPropertyType miPropertyType = this.ParentProperty.PropertyType as IModelItemPropertyType;
				ListMapModelItemType<T> listMapItemType = miPropertyType.ItemType as ListMapModelItemType<T>;
				return listMapItemType.IsOrdered;
			}
		}

		//---- helper methods ------------------------------------------------------------------------------------------

        /// <summary>
        /// Adds an item to the list. Checks whether the collection is ordered.
        /// </summary>
        void AddInternal(IModelItemInternal item)
        {
            EnsureLoaded();

            // Adding an id already present is a no-op: no event, no Modified flag, and no ordered
            // check despite the summary.
            bool alreadyContained = ItemMap.ContainsKey(item.Id);

            if (!alreadyContained)
            {
                IModelItemPropertyInternal itemProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;
                itemProperty.UnmarkForDelete(item);
                itemProperty.Connect(item);

                // mark this list as modified
                Modified = true;

				// Connect appends, so the new item becomes last and the previous last item loses
				// its flag.
				UpdateIsLastItemProperty(null, item as ListModelItem);

				if (collectionChanged != null)
				{
					// Count - 1 is the index of the appended item, read after Connect.
					NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, Count - 1);
					collectionChanged(this, e);
				}
			}
        }

        /// <summary>
        /// Removes a model item from the list. Checks whether the collection is ordered.
        /// </summary>
        bool RemoveInternal(IModelItemInternal item)
        {
            bool removed = false;

            EnsureLoaded();

			// check wether we have the item
            if (ItemList.Contains((T)item))
            {
                IModelItemPropertyInternal itemProperty = GetProperty(CafeModelConstants.IdItemListMap) as IModelItemPropertyInternal;
                itemProperty.MarkForDelete(item);
                // The index comes from the property so the Remove event and the last-item check
                // use where the item actually was.
                int index = itemProperty.Disconnect(item);

                Modified = true;
                removed = true;

                // An index equal to the new Count means the removed item was the last one.
                if (index == Count)
				{
					UpdateIsLastItemProperty(null, null);
				}

				if (collectionChanged != null)
				{
					NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
					collectionChanged(this, e);
				}
			}

            return removed;
        }

		/// <summary>
		/// Updates the IsLastProperty of the given items whereby this method itself takes care of disambiguation.
		/// </summary>
		void UpdateIsLastItemProperty(ListModelItem listItem1, ListModelItem listItem2)
		{
			// Count is read after the list change; index1 is the current last slot and index2 the
			// slot before it. With 4 items, index1 is 3 and index2 is 2.
			int count = Count;
			int index1 = count - 1;
			int index2 = count - 2;

			// A null first item means the caller wants whatever now sits just before the end
			// cleared; on a one-item list index2 is -1 and nothing is cleared.
			if (listItem1 == null && 0 <= index2)
			{
				listItem1 = this[index2] as ListModelItem;
			}

			if (listItem1 != null && listItem1.IsLastItem)
			{
				listItem1.IsLastItem = false;
			}

			// A null second item means the current last item should be flagged; on an empty list
			// index1 is -1 and nothing is flagged.
			if (listItem2 == null && 0 <= index1)
			{
				listItem2 = this[index1] as ListModelItem;
			}

			if (listItem2 != null && ! listItem2.IsLastItem)
			{
				listItem2.IsLastItem = true;
			}
		}

        class ModelItemCollectionEnumerator : IEnumerator<T>
        {
            //---- fields ----------------------------------------------------------------------------------------------
            private IEnumerator enumerator;

            //---- initialization and cleanup --------------------------------------------------------------------------

            public ModelItemCollectionEnumerator(IEnumerator enumerator)
            {
                this.enumerator = enumerator;
            }

		    //---- methods ---------------------------------------------------------------------------------------------

            public T Current
            {
                get { return (T)(enumerator.Current); }
            }

            object IEnumerator.Current
            {
                get { return (enumerator.Current); }
            }

            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }


            public void Reset()
            {
                enumerator.Reset();
            }

            /// <summary>
            /// The wrapped non-generic enumerator has no Dispose, so there is nothing to release.
            /// </summary>
            public void Dispose() { }
        }
    }
}
