/*
 * Resolves an id property's string value to the collaboration type with that id, looked up in the
 * model's category dictionary. The result is null when the model has no dictionary.
 */
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model
{
	public class CollaborationTypeIdValueProperty : FenteNor.Cafe.Model.ModelIdValueProperty
	{
		public CollaborationTypeIdValueProperty(FenteNor.Cafe.Model.IModelPropertyType propertyType, FenteNor.Cafe.Model.IModelItemInternal parentItem, bool neverCommitted)
			: base(propertyType, parentItem, neverCommitted)
		{
		}

		public override FenteNor.Cafe.Model.IModelItem ReferencedItem
		{
			get
			{
				ICollaborationType collaborationType = null;
				FenteNor.Cafe.Model.IModelPropertyTypeInternal propType = PropertyType as FenteNor.Cafe.Model.IModelPropertyTypeInternal;
				ILatteModel model = propType.Model as ILatteModel;
				ICategoryDictionary categoryDict = model.CategoryDictionary;
				if (categoryDict != null)
					collaborationType = categoryDict.CollaborationTypes[Value as string];
				return collaborationType;
			}
		}
	}
}
