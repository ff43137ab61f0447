using System;
using System.Runtime.CompilerServices;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Represents a list model item.
	/// </summary>
	/// <remarks>
	/// The 'ListModelItem' is a model item which contains a list itself.
	/// </remarks>
    public abstract class ListModelItem : ModelItem, IListModelItem
    {
		//---- initialization and cleanup ------------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the ListModelItem class.
		/// </summary>
		public ListModelItem(IModelProperty parentProperty, IModelItemType itemType)
			: base(parentProperty, itemType)
        {
        }

		/// <summary>
		/// Gets or sets a flag which determines whether this list item is selected.
		/// </summary>
		public virtual bool IsSelected
		{
            // The cast throws when the property value is not a boolean, so the property type must
            // be added by ListModelItemType.
            get { return (bool)GetPropertyValue(CafeModelConstants.IdIsSelected); }
            set { this.SetPropertyValue(CafeModelConstants.IdIsSelected, value); }
        }

        /// <summary>
        /// Gets or sets a value whether the item is the last item in a ordered list. Ignored in a not ordered list.
        /// </summary>
        public virtual bool IsLastItem
        {
            // Set by ListMapModelItem on append, insert, remove and sort so exactly the final item
            // of the list carries the flag.
            get { return (bool)GetPropertyValue(CafeModelConstants.IdIsLastItem); }
			set { this.SetPropertyValue(CafeModelConstants.IdIsLastItem, value); }
        }
    }

	/// <summary>
	/// Represents the type of a list model item.
	/// </summary>
	public class ListModelItemType : ModelItemType
	{
		//---- initialization and cleanup ------------------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the ListModelItemType class.
        /// </summary>
        public ListModelItemType(IModelProperty parentProperty, Type nativeType, Type nativeTypeInListMapModelItem)
			: base(parentProperty, nativeType, nativeTypeInListMapModelItem)
        {
            this.Init();
        }

		/// <summary>
		/// Initializes a new instance of the ListModelItemType class.
		/// </summary>
		public ListModelItemType(Type type, Type typeInModelItemCollection)
			:base(null, type, typeInModelItemCollection)
		{
			this.Init();
		}
        
        /// <summary>
        /// Adds missing model property types for IsSelected and IsLastItem,
        /// </summary>
        private void Init()
        {
            // The ids here must match those read by ListModelItem's IsSelected and IsLastItem
            // accessors.
            this.AddPropertyType(CafeModelConstants.IdIsSelected, CafeModelConstants.NameIsSelected, DataType.Boolean);
			this.AddPropertyType(CafeModelConstants.IdIsLastItem, CafeModelConstants.NameIsLastItem, DataType.Boolean);
        }
	}
}
