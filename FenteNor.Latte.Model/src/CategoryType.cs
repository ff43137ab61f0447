/*
 * Defines the property schema shared by every category item type. The schema has the stored dates,
 * the localizable Names, comment, visibility, parent id and use count, plus the derived Name,
 * LongName and ParentCategory, whose values come from Category's derived-value overrides.
 * Subclasses supply the concrete item classes and may add or remove property types. CreateInstance
 * gives each new, never-committed category a fresh GUID as its id.
 */
using System;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public abstract class CategoryType : ListModelItemType
	{
		public CategoryType(Type type, Type typeInModelItemCollection) : base(type, typeInModelItemCollection)
		{
			#region ADD ModelItem PropertyType(s)

			AddPropertyType(CategoryConstants.IdCreationDate, "CreationDate", DataType.DateTime, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			AddPropertyType(CategoryConstants.IdModificationDateUtc, "ModificationDateUtc", DataType.DateTimeUtc, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			AddLocalizableStringPropertyType(CategoryConstants.IdNames, "Names", true);
			AddPropertyType(CategoryConstants.IdComment, "Comment", DataType.String, true, null, null, Accessibility.AllowFullAccess, false, true, null);
			AddPropertyType(CategoryConstants.IdIsVisible, "IsVisible", DataType.Boolean, true, true, true, Accessibility.AllowFullAccess, false, true, null);
			AddIdPropertyType(CategoryConstants.IdParentCategoryId, "ParentCategoryId", true, true, Accessibility.AllowFullAccess, null, null);
			AddPropertyType(CategoryConstants.IdUseCount, "UseCount", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, false, true, null);

			// Only Name has a validator; LongName and ParentCategory are computed and have none.
			AddDerivedValuePropertyType(CategoryConstants.IdName, "Name", DataType.LocalizableString, new CategoryNameValidator());
			AddDerivedValuePropertyType(CategoryConstants.IdLongName, "LongName", DataType.LocalizableString, null);
			AddDerivedValuePropertyType(CategoryConstants.IdParentCategory, "ParentCategory", DataType.ModelItem, null);
			#endregion
		}

		public override IModelItem CreateInstance(bool neverCommitted)
		{
			ICategory category = base.CreateInstance(neverCommitted) as ICategory;

			// ============================= 
			// Generate category id 
			if (neverCommitted)
			{
				IModelPropertyInternal idProperty = category.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
				// Clearing Modified after assigning the GUID means that the generated id does not
				// count as a change made by the caller.
				idProperty.Value = CreateGuid();
				idProperty.Modified = false;
			}
			// ============================= 
			return category;
		}
	}
}
