using System;
using System.Runtime.CompilerServices;
using FenteNor.Cafe.DataTypes;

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
            get { return (bool)GetPropertyValue("F79B47DD-9264-4FA8-A2FB-49D66A78477F"); }
            set { this.SetPropertyValue("F79B47DD-9264-4FA8-A2FB-49D66A78477F", value); }
        }

        /// <summary>
        /// Gets or sets a value whether the item is the last item in a ordered list. Ignored in a not ordered list.
        /// </summary>
        public virtual bool IsLastItem
        {
            // Set by ListMapModelItem on append, insert, remove and sort so exactly the final item
            // of the list carries the flag.
            get { return (bool)GetPropertyValue("76F1AC12-E7C7-407E-9AA0-497FA42C45ED"); }
			set { this.SetPropertyValue("76F1AC12-E7C7-407E-9AA0-497FA42C45ED", value); }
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
            this.AddPropertyType("F79B47DD-9264-4FA8-A2FB-49D66A78477F", "IsSelected", DataType.Boolean);
			this.AddPropertyType("76F1AC12-E7C7-407E-9AA0-497FA42C45ED", "IsLastItem", DataType.Boolean);
        }
	}
}
