using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Property type whose value is a model item or a list map of items.
	/// </summary>
	public class ModelItemPropertyType : ModelPropertyType, IModelItemPropertyType
	{
        private IModelItemType itemType;

		public ModelItemPropertyType(
			String id
			, DataType dataType
			, PersistenceMode persistenceMode
			, Type nativePropertyType
			, IModelItemType itemType
		) : base(
			id
			, dataType
			, persistenceMode
			, nativePropertyType
		)
		{
			if (null != itemType)
			{
				this.itemType = itemType;
				IModelItemTypeInternal itemTypeInternal = itemType as IModelItemTypeInternal;
				// Becomes the parent of the item type, so the item type can find its model through
				// this property.
				itemTypeInternal.ParentObject = this;
			}
		}

		public override IModelPropertySerializer PropertySerializer
		{
			set
			{
				// Keeps the item type's serializer in step with the property's serializer,
				// including clearing it when set to null.
				base.PropertySerializer = value;

				if (null != ItemType)
				{
					if (null != value)
					{
						ItemType.ItemSerializer = value.ItemSerializer;
					}
					else
					{
						ItemType.ItemSerializer = null;
					}
				}
			}
		}

		/// <summary>
		/// gets or sets the model item type in case the data type of the property is <code>ModelPropertyDataType.MODEL_ITEM</code>
		/// </summary>
		public virtual IModelItemType ItemType
		{
			get { return itemType; }
			set { itemType = value; }
		}

		/// <summary>
		/// gets or sets the default value (only applicable if the property's persistency mode is not persistent)
		/// </summary>
		public override Object DefaultValue
		{
		    get
		    {
		        return null;
		    }
		    set
		    {
                throw new NotSupportedException("Setting the DefaultValue is not supported for model item property types.");
		    }

		}

		/// <summary>
		/// tests whether <code>value</code> is equal to the initial value
		/// </summary>
		public override bool IsInitialValue(object value, IModelProperty property)
		{
			bool isInitialValue = false;

			if (DataType.ModelItemListMap == DataType)
			{
				var valueAsListMap = value as IListMapModelItem;
				// For list maps, both null and an empty list map count as initial.
				isInitialValue = ((null == valueAsListMap) || (0 == (valueAsListMap.Count)));
			}
			else
			{
				isInitialValue = (null == value);
			}

			return isInitialValue;
		}

		/// <summary>
		/// gets the initial value
		/// </summary>
		public override object GetInitialValue(IModelProperty property)
		{
			IModelItemInternal initialValue = null;

			// Only non-persistent properties get a new item up front; persistent ones are loaded
			// from storage later.
			if ((PersistenceMode.Persistent != PersistenceMode) && (null != ItemType))
			{
				initialValue = ItemType.CreateInstance(true) as IModelItemInternal;

				if (null != initialValue)
				{
					// The new item was never committed, so it has nothing to load and is marked
					// loaded.
					initialValue.Loaded = true;
					// The new item belongs to the property that asked for it.
					initialValue.ParentObject = property as INamedModelObjectInternal;
				}
			}

			return initialValue;
		}
	}
}
