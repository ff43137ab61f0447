using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
	public class ModelIdValuePropertyType : ModelValuePropertyType
	{
		private bool isReferencing;

		public bool IsDefining
		{
			// The defining id property is recognised only by this fixed type id.
			get { return Id == CafeModelConstants.IdId; }
		}

		/// <summary>
		/// gets or sets whether the properties is referencing.
		/// Referencing properties are the references to other model items.
		/// </summary>
		public bool IsReferencing
		{
			get { return isReferencing; }
			set { isReferencing = value; }
		}

		/// <summary>
		/// Uses ModelIdValueProperty as the instance class.
		/// </summary>
		public ModelIdValuePropertyType(String id, bool persistent, bool isReferencing)
			: this(id, persistent, isReferencing, typeof(ModelIdValueProperty))
		{			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"> The id of the ModelIdValuePropertyType </param>
		/// <param name="isReferencing"> isReferencing == true -> this is a referencing ModelIdValuePropertyType (a ModelIdValuePropertyType with a Reference to another ModelItem) </param>
		public ModelIdValuePropertyType(
			String id
			, bool persistent
			, bool isReferencing
			, Type nativePropertyType
		)
			: base(
				id
				, DataType.StringNullable
				, (persistent) ? PersistenceMode.Persistent : PersistenceMode.Transient
				, nativePropertyType
			) {
			IsReferencing = isReferencing;
		}

		public virtual IModelItem GetReferencedItem(string id)
		{
			return null;
		}
	}
}
