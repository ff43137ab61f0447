namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Property whose value is not stored on the property itself but computed and applied by the
	/// owning item.
	/// </summary>
	public class ModelDerivedValueProperty : AbstractModelProperty
	{
		public ModelDerivedValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted)
			: base(propertyType, parentItem, neverCommitted)
		{
		}

		/// <summary>
		/// the property value (access is never subject to overwrite protection, but a value set is
		/// validated)
		/// </summary>
		public override object Value
		{
			get
			{
				// Goes through the same path as internal access, so no overwrite protection
				// applies here.
				return ValueInternal;
			}
			set
			{
				if (IsValueValid(value))
				{
					ValueInternal = value;
				}
			}
		}

		/// <summary>
		/// the internal property value (subject to overwrite protection as defined by the <code>IModelPropertyType</code>)
		/// </summary>
		public override object ValueInternal
		{
			get
			{
				object derivedValue = null;

				// Without a ModelItem parent a read yields null and a write is dropped.
				ModelItem modelItem = ParentObject as ModelItem;
				if (null != modelItem)
				{
					derivedValue = modelItem.GetDerivedPropertyValue(this);
				}

				return derivedValue;
			}
			set
			{
				ModelItem modelItem = ParentObject as ModelItem;
				if (null != modelItem)
				{
					modelItem.SetDerivedPropertyValue(this, value);
				}
			}
		}
	}
}
