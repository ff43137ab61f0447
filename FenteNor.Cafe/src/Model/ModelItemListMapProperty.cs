using System;
using System.Collections.Generic;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Property whose value is a ModelItemListMap; it loads on demand and keeps its own record of
	/// items marked for deletion.
	/// </summary>
	public class ModelItemListMapProperty<T>
		: AbstractModelProperty
		, IModelItemPropertyInternal
		where T : IModelItem
	{
		IDictionary<String, IModelItemInternal> itemsMarkedForDelete = new Dictionary<string, IModelItemInternal>();

		public ModelItemListMapProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted)
			: base(propertyType, parentItem, neverCommitted)
		{
		}

		public override IModelObject CreateCopy(CopyMode copyMode)
		{
			ModelItemListMapProperty<T> copy = base.CreateCopy(copyMode) as ModelItemListMapProperty<T>;

			var isUpwards = copyMode.HasFlag(CopyMode.ExcludeNonLoadedProperties);

			// Upward copies skip loading, so an unloaded list is copied as empty.
			if (!isUpwards)
			{
				EnsureLoaded();
			}

			// The Connect calls below set Modified, so the flag from the base copy is saved and
			// restored afterwards.
			var isModified = copy.Modified;

			foreach (T item in List)
			{
				IModelItem modelItem = item as IModelItem;
				var itemCopy = modelItem.CreateCopy(copyMode) as IModelItemInternal;

				copy.Connect(itemCopy);
			}

			copy.Modified = isModified;

			return copy;
		}

		public override bool CompareTo(IModelObject modelObject, CompareMode compareMode)
		{
			bool equals = base.CompareTo(modelObject, compareMode);

			if (equals)
			{
				var otherItemListMap = modelObject as ModelItemListMapProperty<T>;
				if (otherItemListMap != null)
				{
					var other = modelObject as ModelItemListMapProperty<T>;
					// Both sides are loaded first so the counts and items being compared are
					// complete.
					other.EnsureLoaded();
					EnsureLoaded();

					var count = List.Count;
					equals = (count == other.List.Count);
					if (equals)
					{
						// Ordered lists compare position by position; unordered ones match items
						// by id.
						if (IsOrdered)
						{
							for (int index = 0; index < count; index++)
							{
								IModelItem thisItem = List[index];
								IModelItem otherItem = other.List[index];

								if (!thisItem.CompareTo(otherItem, compareMode))
								{
									equals = false;
									break;
								}
							}
						}
						else
						{
							foreach (T item in List)
							{
								IModelItem thisItem = item as IModelItem;
								// An id that the other list lacks leaves otherItem null, which
								// compares unequal.
								T otherValue;
								other.Map.TryGetValue(thisItem.Id, out otherValue);
								IModelItem otherItem = otherValue as IModelItem;

								if (!thisItem.CompareTo(otherItem, compareMode))
								{
									equals = false;
									break;
								}
							}
						}
					}
				}
			}

			return equals;
		}

		public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode)
		{
			base.UpdateFrom(modelObject, updateMode);

			if (null != modelObject)
			{
				var otherObject = modelObject as ModelItemListMapProperty<T>;
				if (otherObject != null)
				{
					var other = modelObject as ModelItemListMapProperty<T>;
					other.EnsureLoaded();

					EnsureLoaded();

					// items that are not contained in the other list map
					IDictionary<String, IModelItem> updated = new Dictionary<string, IModelItem>();

					foreach (T thisItem in List)
					{
						var thisModelItem = thisItem as IModelItem;

						T modelItemInOtherMap;
						other.Map.TryGetValue(thisModelItem.Id, out modelItemInOtherMap);

						if (null == modelItemInOtherMap)
						{
							updated[thisModelItem.Id] = thisModelItem;
						}
						else
						{
							thisModelItem.UpdateFrom(modelItemInOtherMap, updateMode);
						}
					}

					foreach (T otherItem in other.List)
					{
						var otherModelItem = otherItem as IModelItem;

						T thisModelItem;
						Map.TryGetValue(otherModelItem.Id, out thisModelItem);

						if (null == thisModelItem)
						{
							// Items only in the other list are added as copies, so the two lists
							// never share item instances.
							thisModelItem = (T)otherModelItem.CreateCopy(updateMode.ToCopyMode());
							Connect(thisModelItem as IModelItemInternal);
						}
					}

					foreach (var updatedItem in updated)
					{
						IModelItemInternal updatedModelItem = updatedItem.Value as IModelItemInternal;
						Disconnect(updatedModelItem);
					}
				}
			}
		}

		public override bool Unload()
		{
			bool unloaded = false;

			if (Loaded)
			{
				// Clears the list and map in place, so the same list map object is kept after
				// unload.
				ModelItemListMap<T> itemListMap = ValueInternal as ModelItemListMap<T>;
				itemListMap.Unload();

				Loaded = false;
				Modified = false;

				unloaded = true;
			}

			return unloaded;
		}

		/// <summary>
		/// adds the item to the list map at <code>index</code> (appended for <code>index=-1</code>), if this item is not already connected to the list map
		/// </summary>
		public void Connect(IModelItemInternal item, int index = -1)
		{
			// Does nothing for null or for an id already present, which keeps the list and map in
			// step.
			if ((item != null) && !Map.ContainsKey(item.Id))
			{
				if (-1 == index)
				{
					List.Add((T)item);
				}
				else
				{
					List.Insert(index, (T)item);
				}
				Map[item.Id] = (T)item;

				if (OwnsItems)
				{
					(item as INamedModelObjectInternal).ParentObject = this;
					item.Connected = true;
					item.CopyKind = CopyKind.Original;
				}

				Modified = true;
				Loaded = true;
			}
		}

		/// <summary>
		/// removes the item from the list map; if <code>index</code> is given, the entry at <code>index</code> is removed
		/// </summary>
		public int Disconnect(IModelItemInternal item, int index = -1)
		{
			int removed = -1; // using -1 as "no index"

			if (item != null)
			{
				if (-1 == index)
				{
					// With no index, the item is found by IndexOf; with an index, that entry is
					// removed and the map entry is removed by the item's id.
					removed = List.IndexOf((T)item);
				}
				else
				{
					removed = index;
				}

				if (-1 != removed)
				{
					List.RemoveAt(removed);
					Map.Remove(item.Id);

					if (OwnsItems)
					{
						item.Connected = false;
					}

					Modified = true;
				}
			}

			return removed;
		}

		/// <summary>
		/// marks the item for deletion at the next commit
		/// </summary>
		public void MarkForDelete(IModelItemInternal item, bool massDelete = false)
		{
			// Items never committed have nothing to delete in storage, so they are not recorded.
			if ((null != item) && !item.NeverCommitted)
			{
				itemsMarkedForDelete[item.Id] = item;

				// The two flags are exclusive: an item is marked either for a single delete or for
				// a mass delete.
				item.MarkedForDelete = !massDelete;

				item.MarkedForMassDelete = massDelete;
			}
		}

		/// <summary>
		/// unmarks the item for deletion at the next commit
		/// </summary>
		public void UnmarkForDelete(IModelItemInternal item)
		{
			IModelItemInternal itemMarkedForDelete = null;
			if ((item != null) && itemsMarkedForDelete.TryGetValue(item.Id, out itemMarkedForDelete))
			{
				// The entry is removed only when it is this same instance, but both flags are
				// always cleared below.
				if (itemMarkedForDelete == item)
				{
					itemsMarkedForDelete.Remove(item.Id);
				}
			}

		    if (item != null)
		    {
		        item.MarkedForDelete = false;
		        item.MarkedForMassDelete = false;
		    }
		}

		public IEnumerable<IModelItemInternal> ItemsMarkedForDelete
		{
			get
			{
				foreach (var item in itemsMarkedForDelete)
				{
					yield return item.Value;
				}
			}
		}

		public void ClearItemsMarkedForDelete()
		{
			itemsMarkedForDelete.Clear();
		}

		public bool IsFileBased
		{
			get { return false; }
		}

		/// <summary>
		/// Not supported (file based property info object can only be embedded in IModelItemPropertyTypeSetInfo object).
		/// </summary>
		public ICafeFileInfo FileInfo
		{
			get { return null; }
		}

		/// <summary>
		/// Not supported (file based property info object can only be embedded in IModelItemPropertyTypeSetInfo object).
		/// </summary>
		public ICafeDirectoryInfo RootFolderInfo
		{
			get { return null; }
		}

		/// <summary>
		/// determines whether the model item's or at least one of it's descending containers are modified (not loaded lists are inherently considered not modified)
		/// </summary>
		public override bool ModifiedRecursive
		{
			get
			{
				bool modified = Modified;

				// A list that is not loaded counts as unmodified unless its own flag is set.
				if ((!modified) && (Loaded))
				{
					var model = ValueInternal as ModelItemListMap<T>;
					modified = model.ModifiedRecursive;
				}

				return modified;
			}
		}

		/// <exception cref="ModelException"></exception>
		public override void EnsureLoaded()
		{
			if (!Loaded)
			{
				if ((PersistenceMode.Owned == PropertyType.PersistenceMode) &&
					 !NeverCommitted)
				{
					// Only the ModelItemList data type loads from storage; other persistent list
					// types are marked loaded without loading.
					if (DataType.ModelItemListMap == PropertyType.DataType)
					{
						var itemType = (PropertyType as ModelItemPropertyType).ItemType;
						var flushableItemType = (itemType.ItemSerializer as IModelItemSerializerInternal);
						var flushable = flushableItemType.LoadPersistenceObject(this);

						var serializer = PropertyType.PropertySerializer as IModelItemPropertySerializerInternal;
						serializer.Create(this, flushable);

						Modified = false;
					}
				}
				else if (PersistenceMode.Derived == PropertyType.PersistenceMode)
				{
					// Derived lists are rebuilt from the initial value on each load.
					ValueInternal = PropertyType.GetInitialValue(this);
				}

				Loaded = true;
			}
		}

		public IDictionary<System.String, T> Map
		{
			get
			{
				// Assumes the value is a ModelItemListMap; a null value makes this throw.
				ModelItemListMap<T> modelItemListMap = ValueInternal as ModelItemListMap<T>;
				return modelItemListMap.Map;
			}
		}

		public IList<T> List
		{
			get
			{
				ModelItemListMap<T> modelItemListMap = ValueInternal as ModelItemListMap<T>;
				return modelItemListMap.List;
			}
		}

		/// <summary>
		/// Derived and reference lists, such as the locked items, refer to items that belong
		/// elsewhere, so they do not take over parent or connected state.
		/// </summary>
		private bool OwnsItems
		{
			get { return PersistenceMode.Derived != PropertyType.PersistenceMode && PersistenceMode.Reference != PropertyType.PersistenceMode; }
		}

		protected bool IsOrdered
		{
			get
			{
				// Ordering is read from the list-map item type found under the grandparent's
				// property type.
				IModelItemPropertyType propertyType = (ParentObject.ParentObject as IModelProperty).PropertyType as IModelItemPropertyType;
				var itemType = propertyType.ItemType as ListMapModelItemType<T>;
				return itemType.IsOrdered;
			}
		}
	}


}
