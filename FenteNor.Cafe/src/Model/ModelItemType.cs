using System;
using System.Reflection;
using System.Collections.Generic;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{	
	/// <summary>
	/// Represents a model item type
	/// </summary>
	public class ModelItemType : AbstractModelItemType
	{
        //---- fields --------------------------------------------------------------------------------------------------

        // the item type of every item type in the Shared Model ...
        static IModelItemType modelItemType;

		//---- initialization and cleanup ------------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the ModelItemType class. 
		/// </summary>
        public ModelItemType(IModelProperty parentProperty, Type nativeType, Type nativeTypeInListMapModelItem)
            : base(parentProperty, ModelItemType.GetModelItemType(), nativeType, nativeTypeInListMapModelItem)
        { }

		/// <summary>
		/// Initializes a new instance of the ModelItemType class without a parent property.
		/// </summary>
		public ModelItemType(Type nativeType, Type nativeTypeInListMapModelItem)
			:base(nativeType, nativeTypeInListMapModelItem)
		{ }

		/// <summary>
		/// Initializes a new instance of the ModelItemType class used for creating the one ModelItemType.
		/// </summary>
		private ModelItemType(IModelProperty parentProperty, IModelItemType itemType, Type nativeType, Type nativeTypeInListMapModelItem)
            : base(parentProperty, itemType, nativeType, nativeTypeInListMapModelItem)
        { }

        /// <summary>
        /// Gets the one and only ModelItemType in a model.
        /// </summary>
        public static IModelItemType GetModelItemType()
        {
            // The single instance is created lazily without locking; two threads calling first at
            // the same time can each build one.
            if (ModelItemType.modelItemType == null)
            {
                ModelItemType modelItemTypeInst = new ModelItemType(null, null, typeof(ModelItemType), typeof(IModelItemType));
                // The type is its own item type, which the public constructors cannot express
                // because they would call this method again.
                modelItemTypeInst.ItemType = modelItemTypeInst;
                modelItemTypeInst.NativeType = typeof(ModelItemType);
				modelItemTypeInst.NativeTypeInListMapModelItem = typeof(IModelItemType);

				foreach (KeyValuePair<String, IModelPropertyType> entry in modelItemTypeInst.PropertyTypes)
				{
					// All property types of this meta type become technical, so they are never
					// serialized as model parts.
					entry.Value.PersistenceMode = PersistenceMode.Transient;
				}

                ModelItemType.modelItemType = modelItemTypeInst;
            }

            return ModelItemType.modelItemType;
        }
	}

	/// <summary>
	/// Represents the type of a list map model item.
	/// </summary>
	public class ListMapModelItemType<T> : ModelItemType
		where T : IModelItem
	{
		//---- fields --------------------------------------------------------------------------------------------------
		private bool isOrdered;
		
		//---- initialization and cleanup ------------------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the ListMapModelItemType class.
		/// </summary>
		public ListMapModelItemType(IModelProperty parentProperty, PersistenceMode itemPersistenceMode, IModelItemType subItemType, bool isOrdered)
			: base(parentProperty, typeof(ListMapModelItemType<>), typeof(IModelItemType))
        { 
            // A ModelItemMap is build on topt of a ModelItemList.
			IModelPropertyTypeInternal propertyType = 
				new ModelItemListMapPropertyType<T>(CafeModelConstants.IdItemListMap, DataType.ModelItemListMap, itemPersistenceMode, subItemType);
			((INamedModelObjectInternal)propertyType).ParentObject = this;
			propertyType.Name = CafeModelConstants.NameItemListMap;
			propertyType.Accessibility = Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.SynchronizeIn | Accessibility.SynchronizeOut | Accessibility.MasterWrite;
            // The items load together with the owning item rather than on separate demand.
            propertyType.LoadWithParent = true;
            
			PropertyTypes[CafeModelConstants.IdItemListMap] = propertyType;

			IsOrdered = isOrdered;
        }

		/// <summary>
		/// Creates a new list map model item of this type.
		/// </summary>
		public override IModelItem CreateInstance(bool neverCommitted)
		{
			IListMapModelItemInternal modelItemListMap = null;

			IModelItemPropertyType collectionPropertyType = PropertyTypes[CafeModelConstants.IdItemListMap] as IModelItemPropertyType;
			IModelItemType itemType = collectionPropertyType.ItemType;
			// The instance is built by reflection because T is known only as the item type's
			// native type at run time; the constructor signature here must match
			// ListMapModelItem's.
			modelItemListMap = 
				typeof(ListMapModelItem<>).MakeGenericType(itemType.NativeTypeInListMapModelItem).
				GetConstructor(new Type[] { typeof(IModelProperty), typeof(IModelItemType), typeof(bool) }).
				Invoke(new object[] { null, this, neverCommitted }) as IListMapModelItemInternal;
            
			// Properties are initialized after construction, so the new instance has its items
			// property before it is returned.
			this.InitializeProperties(modelItemListMap, neverCommitted);

			return modelItemListMap;
		}

		//---- properties ----------------------------------------------------------------------------------------------
		
		/// <summary>
		/// Gets or sets a value indicating whether the collection should be ordered.
		/// </summary>
		public bool IsOrdered
		{
			set { isOrdered = value; }
			get { return isOrdered; }
		}
	}
}
