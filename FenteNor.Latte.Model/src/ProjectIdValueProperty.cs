/*
 * Overrides id resolution so that a stored parent project id is looked up among the projects in
 * the owning model's category dictionary.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	public class ProjectIdValueProperty : ModelIdValueProperty
	{
		public ProjectIdValueProperty(FenteNor.Cafe.Model.IModelPropertyType propertyType, FenteNor.Cafe.Model.IModelItemInternal parentItem, bool neverCommitted)
			: base(propertyType, parentItem, neverCommitted)
		{}

		public override IModelItem ReferencedItem
		{
			get
			{
				IProject referencedItem = null;
				ILatteModel model = (PropertyType as IModelPropertyTypeInternal).Model as ILatteModel;
				ICategoryDictionary categoryDictionary = model.CategoryDictionary;
				// Without a category dictionary the reference is null; otherwise the Projects
				// lookup uses the value as a string key.
				if (categoryDictionary != null)
					referencedItem = categoryDictionary.Projects[Value as string];
				return referencedItem;
			}
		}
	}
}
