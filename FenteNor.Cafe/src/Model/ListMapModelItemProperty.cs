using System;
using System.Collections.Generic;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Represents a property containing a ModelItemList.
	/// </summary>
	public class ListMapModelItemProperty : AbstractModelProperty, IModelItemPropertyInternal
	{
		//---- fields --------------------------------------------------------------------------------------------------

		// the item scheduled for deletion
		private IModelItemInternal itemMarkedForDelete;

		//---- initialization and cleanup ------------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the ListMapModelItemProperty class. 
		/// </summary>
		public ListMapModelItemProperty(IModelPropertyType propertyType, IModelItemInternal parentModelItem, bool neverCommitted)
			: base(propertyType, parentModelItem, neverCommitted)
		{ }

		//---- methods overwriting AbstractModelObject -----------------------------------------------------------------

		/// <summary>
		/// Creates a copy of an instance of the AbstractModelObject class. 
		/// </summary>
		public override IModelObject CreateCopy(CopyMode copyMode)
		{
			ListMapModelItemProperty copy = base.CreateCopy(copyMode) as ListMapModelItemProperty;

			// Each suppress flag is true when the copy mode has the matching Exclude flag; a
			// condition below is skipped only when the property fails its test and the flag is
			// set.
			bool suppressIfTechnical		= copyMode.HasFlag(CopyMode.ExcludeTechnicalProperties);
			bool suppressIfNonSynchronizable	= copyMode.HasFlag(CopyMode.ExcludeNonSynchronizableProperties);
			bool suppressIfNotLoaded		= copyMode.HasFlag(CopyMode.ExcludeNonLoadedProperties);

			// isTechnical holds the negation of PropertyType.IsTechnical, so it is true for a
			// property that is not technical.
			bool isTechnical				= ! PropertyType.IsTechnical;
			bool synchronizable				= PropertyType.IsSynchronizable;
			bool isLoaded					= Loaded;

			if (isTechnical || ! suppressIfTechnical)
			{
				if (synchronizable || ! suppressIfNonSynchronizable)
				{
					if (isLoaded || ! suppressIfNotLoaded)
					{
						IModelItem mi = this.Value as IModelItem;

						if (mi != null)
						{
							IModelItemInternal insideCopy = mi.CreateCopy(copyMode) as IModelItemInternal;
							// The copied item is parented to the copy and stored through
							// ValueInternal, because the Value setter of this class ignores
							// assignments.
							insideCopy.ParentObject = copy;
							copy.ValueInternal = insideCopy;
						}
					}
				}
			}

			// return the copy as object
			return copy;
		}

		/// <summary>
		/// Compares two instances of the AbstractModelObject class for recursive value equality and returns a value indicating whether they are equal. 
		/// </summary>
		public override bool CompareTo(IModelObject modelObject, CompareMode compareMode)
		{
			bool equals = base.CompareTo(modelObject, compareMode); 

			if (equals && (modelObject is IModelPropertyInternal))
			{ 
				IModelPropertyInternal property = modelObject as IModelPropertyInternal;
				IModelItem item = this.Value as IModelItem;
				IModelItem otherItem = property.Value as IModelItem;

				// Equal only when both values are null or both are items that compare equal in the
				// given mode.
				equals = 
					(item == null && otherItem == null) 
					|| 
					((item != null && otherItem != null) && ((IModelObject)item).CompareTo((IModelObject)otherItem, compareMode)); 			
			}
			return equals;
		}

		/// <summary>
		/// Updates the property from another property in a given mode. 
		/// </summary>
		public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode)
		{
			base.UpdateFrom(modelObject, updateMode);
			IModelItemInternal itemIntern = this.Value as IModelItemInternal;

			bool suppressIfTechnical		= updateMode.HasFlag(UpdateMode.ExcludeTechnicalProperties);
			bool suppressIfNonSynchronizable	= updateMode.HasFlag(UpdateMode.ExcludeNonSynchronizableProperties);
			bool suppressIfNotLoaded		= updateMode.HasFlag(UpdateMode.ExcludeNonLoadedProperties);

			bool isTechnical				= ! PropertyType.IsTechnical;
			bool synchronizable				= PropertyType.IsSynchronizable;
			// A missing value counts as loaded, so a null value never blocks taking over from the
			// other property.
			bool isLoaded					= itemIntern == null || itemIntern.Loaded;

			if (isTechnical || ! suppressIfTechnical)
			{
				if (synchronizable || ! suppressIfNonSynchronizable)
				{
					if (isLoaded || ! suppressIfNotLoaded)
					{
						IModelPropertyInternal otherProperty = modelObject as IModelPropertyInternal;

						IModelItem item = Value as IModelItem;
						IModelItem otherItem = otherProperty.Value as IModelItem;

						if (item != null)
						{
							item.UpdateFrom(otherItem, updateMode);
						}
						else if (otherItem != null)
						{
							// The copy is connected, because the Value setter of this class
							// ignores assignments.
							Connect(otherItem.CreateCopy(updateMode.ToCopyMode()) as IModelItemInternal);
						} 
					}
				}
			}
		}

		//---- methods overwriting AbstractModelProperty ---------------------------------------------------------------

		/// <summary>
		/// Unloads the model object
		/// </summary>
		public override bool Unload()
		{
			bool unloaded = false;
			
			if(Loaded)
			{
				// Clearing the value and the Modified flag discards unsaved changes; the next
				// EnsureLoaded reloads from storage.
				ValueInternal = null;

				Loaded = false;
				Modified = false;

				unloaded = true;
			}

			return unloaded;
		}

		/// <summary>
		/// Gets or sets the value represented by the property. 
		/// </summary>
		public override object Value
        {			
			get 
            {
                return base.Value; 
            }

			// Assignments through Value are ignored; the value changes only through ValueInternal,
			// Connect, Disconnect and Unload.
			set
			{
			}
		}

		//---- methods and properties for IModelItemPropertyInternal ---------------------------------------------------

		/// <summary>
		/// Connects/Assigns an item to the property. 
		/// </summary>
		/// <param name="item">
		/// The item that should be connected to the property
		/// </param>
		/// <param name="index">
		/// Not used in this implementation. Hence ignored.
		/// </param>
		public void Connect(IModelItemInternal item, int index = -1)
		{
			// Connecting the item already held changes nothing, not even the Modified flag.
			if (ValueInternal != item)
			{
				ValueInternal = item;

				if (item != null)
				{
					item.ParentObject = this;
					item.Connected = true;
					item.CopyKind = CopyKind.Original;
				}

				Modified = true;

				// Something must have been loaded to connect an item
				Loaded = true;
			}
		}

		/// <summary>
		/// Disconnects an item from the property.
		/// </summary>
		/// <param name="item">The item to be disconnected.</param>
		/// <param name="index">Not used in this implementation. Hence ignored.</param>
		/// <returns>Not used in this implementation. Hence always -1 meaning index is not valid.</returns>
		public int Disconnect(IModelItemInternal item, int index = -1)
		{
            int numDisconnects = -1;

			// Only the currently held item is disconnected; any other item is left alone and the
			// call still returns -1.
			if (ValueInternal == item)
			{
				ValueInternal = null;
				item.Connected = false;

				Modified = true;
			}

			return numDisconnects;
		}

		/// <summary>
		/// Method needed to close the gap between ListMapModelItem and ListModelItem. Should never be called for a 
		/// ListModelItem.
		/// </summary>
		/// <param name="item">The item that should be marked.</param>
		/// <param name="massDelete">Whether it is a mass delete.</param>
		public void MarkForDelete(IModelItemInternal item, bool massDelete = false)
		{
			// Items never committed are not tracked, since there is nothing stored to delete.
			if (item != null && ! (item as INamedModelObject).NeverCommitted)
            {
				// This property holds at most one item, so marking a second item replaces the
				// first as the tracked one.
				itemMarkedForDelete = item;
                item.MarkedForDelete = ! massDelete;
                item.MarkedForMassDelete = massDelete;
            }
		}

	  	/// <summary>
        /// Unmarks an item for delete.
        /// </summary>
        /// <param name="item">The item that should be unmarked.</param>
		public void UnmarkForDelete(IModelItemInternal item)
		{
			// Only the tracked item is unmarked; flags on any other item stay as they are.
			if (item == itemMarkedForDelete)
			{
				itemMarkedForDelete = null;
				item.MarkedForDelete = false;
				item.MarkedForMassDelete = false;
			}
		}

		/// <summary>
		/// Gets an enumerator including the item marked for delete and to be able to iterate through the collection.
		/// </summary>
		public IEnumerable<IModelItemInternal> ItemsMarkedForDelete
		{
			get
			{ 
				if (itemMarkedForDelete != null)
				{
					yield return itemMarkedForDelete;
				}
			}
		}

		/// <summary>
		/// Clears the item marked for delete.
		/// </summary>
		public void ClearItemsMarkedForDelete()
		{
			itemMarkedForDelete = null;
		}

		/// <summary>
		/// Returns a value indicating whether the property is based on a file. 
		/// </summary>
		public bool IsFileBased
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the FileInfo for the file backing the model item. If the ModelItem is not based on a file, this value is <see langword="null"/>. 
		/// </summary>
		public ICafeFileInfo FileInfo
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the root directory for the model item. If the ModelItem is not based on a file, this value is <see langword="null"/>. 
		/// </summary>
		public ICafeDirectoryInfo RootFolderInfo
		{
			get
			{
				return null;
			}
		}

		//---- helper methods and properties ---------------------------------------------------------------------------

		/// <summary>
		/// Ensures the loading of the item.
		/// </summary>
		public override void EnsureLoaded()
		{
			// Loaded is set at the end whatever the persistence mode, so a failed or empty load is
			// not retried.
			if (!Loaded)
			{
				// We load

				if (PropertyType.PersistenceMode == PersistenceMode.Owned)
				{
					IModelPropertySerializer propertySerializer = PropertyType.PropertySerializer;

					if (propertySerializer != null && PropertyType.DataType == DataType.ListMapModelItem)
					{
						// If a value exists, create it from the loaded persistence object
						object parentItemSerializer = propertySerializer.ParentItemSerializer;
						ModelItemPropertyType collectionPropertyType = PropertyType as ModelItemPropertyType;
						IModelItemSerializerInternal itemSerializer = collectionPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal;
						PersistenceObject persistenceObject = itemSerializer.LoadPersistenceObject(this);
						IModelItemPropertySerializerInternal propertySerializerInternal = propertySerializer as IModelItemPropertySerializerInternal;
						propertySerializerInternal.Create(this, persistenceObject);
	
						// Creating the value from storage must not count as an edit, so Modified
						// is reset afterwards.
						Modified = false;
					}
				}
				else if (PropertyType.PersistenceMode == PersistenceMode.Transient)
				{
					// Try to get initial values

					IModelItemInternal item = PropertyType.GetInitialValue(this) as IModelItemInternal;

					if (item != null)
					{
						// Connect sets Modified, so an initial technical value shows as modified
						// after loading.
						Connect(item);
					}
				}

				Loaded = true;
			}
		}

		/// <summary>
		/// Returns a value indicating that the model item itself or any of the contained model items has been modified. 
		/// </summary>
		public override bool ModifiedRecursive
		{
			get
			{
				bool modified = Modified;
				
				// Contained items are checked only when the property is loaded, so reading this
				// flag never triggers a load.
				if (! modified && Loaded)
				{
					if (Value != null)
					{
						modified = ModelItemCollectionValue.ModifiedRecursive;
					}
				}

				return modified;
			}
		}

		/// <summary>
		/// Gets or sets the value of the property as ModelItemCollectionValue
		/// </summary>
		protected IListMapModelItemInternal ModelItemCollectionValue
		{
			set 
			{  
                Value = value;
            }

			get 
			{
                return Value as IListMapModelItemInternal; 
            }
		}
	}
}
