/*
 * Overrides id resolution so that a stored person id is looked up in the owning model's category
 * dictionary.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	public class PersonIdValueProperty : ModelIdValueProperty
	{
		public PersonIdValueProperty(FenteNor.Cafe.Model.IModelPropertyType propertyType, FenteNor.Cafe.Model.IModelItemInternal parentItem, bool neverCommitted)
			: base(propertyType, parentItem, neverCommitted)
		{}

		public override IModelItem ReferencedItem
		{
			get
			{
				IPerson referencedItem = null;
				ILatteModel model = (PropertyType as IModelPropertyTypeInternal).Model as ILatteModel;
				ICategoryDictionary categoryDictionary = model.CategoryDictionary;
				// Without a category dictionary the reference stays null; otherwise the Persons
				// lookup is keyed by the value as a string.
				if (categoryDictionary != null)
					referencedItem = categoryDictionary.Persons[Value as string];
				return referencedItem;
			}
		}
	}
}
