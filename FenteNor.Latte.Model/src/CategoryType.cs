using System;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// Registers the stored and derived properties shared by every category type; subclasses may
	/// remove some of them afterwards.
	/// </summary>
	public abstract class CategoryType : ListModelItemType
	{
		public CategoryType(Type type, Type typeInModelItemCollection) : base(type, typeInModelItemCollection)
		{
			#region ADD ModelItem PropertyType(s)

			AddPropertyType("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate", DataType.DateTime, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			AddPropertyType("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUtc", DataType.DateTimeUtc, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			AddLocalizableStringPropertyType("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Names", true);
			AddPropertyType("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment", DataType.String, true, null, null, Accessibility.AllowFullAccess, false, true, null);
			AddPropertyType("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "IsVisible", DataType.Boolean, true, true, true, Accessibility.AllowFullAccess, false, true, null);
			AddIdPropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295", "ParentCategoryId", true, true, Accessibility.AllowFullAccess, null, null);
			AddPropertyType("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, false, true, null);

			// Derived properties have no stored value; Category computes them in
			// GetDerivedPropertyValue.
			AddDerivedValuePropertyType("A65B35C7-8196-4925-A912-DA7375BC4439", "Name", DataType.LocalizableString, new CategoryNameValidator());
			AddDerivedValuePropertyType("2A15FEC2-2793-4BA5-912B-67FFC52F3B22", "LongName", DataType.LocalizableString, null);
			AddDerivedValuePropertyType("41A466EF-3B98-488B-9A95-BE81D9B2CF78", "ParentCategory", DataType.ModelItem, null);
			#endregion
		}

		/// <summary>
		/// Only new, never committed items get a fresh id; loaded items keep their persisted one.
		/// </summary>
		public override IModelItem CreateInstance(bool neverCommitted)
		{
			ICategory category = base.CreateInstance(neverCommitted) as ICategory;

			// ============================= 
			// Generate category id 
			if (neverCommitted)
			{
				IModelPropertyInternal idProperty = category.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true) as IModelPropertyInternal;
				idProperty.Value = CreateGuid();
				// The generated id is cleared from Modified, so it does not count as a user edit.
				idProperty.Modified = false;
			}
			// ============================= 
			return category;
		}
	}
}
