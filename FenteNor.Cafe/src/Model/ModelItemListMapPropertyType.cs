using System;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// List-map property type; its instances are ModelItemListMapProperty of the same T.
	/// </summary>
	public class ModelItemListMapPropertyType<T>
		: ModelItemPropertyType
		where T : IModelItem 
	{
		public ModelItemListMapPropertyType(String id, DataType dataType, PersistenceMode persistenceMode, IModelItemType itemType)
			: base(id, dataType, persistenceMode, typeof(ModelItemListMapProperty<T>), itemType)
		{
		}
		
        /// <summary>
		/// gets the initial value
		/// </summary>
		public override object GetInitialValue(IModelProperty property)
		{
			// Returns a new empty list map on each call, so instances never share one.
			return new ModelItemListMap<T>();
		}

		/// <summary>
		/// gets or sets the default value (only applicable if the property's persistency mode is not persistent); for this model item
		/// property type, the default value is always a new, empty list map
		/// </summary>
		public override Object DefaultValue
		{
		    get
		    {
		        return new ModelItemListMap<T>();
		    }
		    set
		    {
			    throw new NotSupportedException("ModelItemListMapPropertyType.DefaultValue.Set is not supported.");
		    }

        }
	}
}
