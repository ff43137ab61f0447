/*
 * Holds a category as a list model item whose values live in the base item's property store and
 * are read and written through property ids. Name is derived from the localizable Names for the
 * model's current language. LongName joins the names of the category's ancestors with a separator
 * taken from user preferences. ParentCategory is resolved from ParentCategoryId. Before a commit,
 * the modification date is stamped and, on the first commit, the creation date, unless the caller
 * already set them. A change to Names is also reported as a change to Name.
 */
using System;
using System.Collections.Generic;
using System.Text;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class Category : ListModelItem, ICategory
	{
		public Category(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType) {}

		public virtual IModelLocalizableString Names
		{
			get { return GetPropertyValue(CategoryConstants.IdNames) as IModelLocalizableString; }
			set { SetPropertyValue(CategoryConstants.IdNames, value, false); }
		}

		/// <summary>
		/// Name is registered as a derived property in CategoryType, so its value is served by
		/// GetDerivedPropertyValue and SetDerivedPropertyValue below.
		/// </summary>
		public virtual string Name
		{
			get { return (string) GetPropertyValue(CategoryConstants.IdName); }
			set { SetPropertyValue(CategoryConstants.IdName, value, false); }
		}

		/// <summary>
		/// LongName is derived and has no stored value of its own; writes go through
		/// SetDerivedPropertyValue, which has no case for it.
		/// </summary>
		public virtual string LongName
		{
			get { return (string) GetPropertyValue(CategoryConstants.IdLongName); }
			set { SetPropertyValue(CategoryConstants.IdLongName, value, false); }
		}

		public virtual string Comment
		{
			get { return (string) GetPropertyValue(CategoryConstants.IdComment); }
			set { SetPropertyValue(CategoryConstants.IdComment, value, false); }
		}

		public virtual bool IsVisible
		{
			get { return (bool) GetPropertyValue(CategoryConstants.IdIsVisible); }
			set { SetPropertyValue(CategoryConstants.IdIsVisible, value, false); }
		}

		public virtual string ParentCategoryId
		{
			get { return (string) GetPropertyValue(CategoryConstants.IdParentCategoryId); }
			set { SetPropertyValue(CategoryConstants.IdParentCategoryId, value, false); }
		}

		public virtual ICategory ParentCategory
		{
			get { return GetPropertyValue(CategoryConstants.IdParentCategory) as ICategory; }
			set { SetPropertyValue(CategoryConstants.IdParentCategory, value, false); }
		}

		public virtual int UseCount
		{
			get { return (int) GetPropertyValue(CategoryConstants.IdUseCount); }
			set { SetPropertyValue(CategoryConstants.IdUseCount, value, false); }
		}

		/// <summary>
		/// This is always false here; subclasses can override it.
		/// </summary>
		public virtual bool IsSystemCategory
		{
			get { return false; }
		}

		public virtual DateTime CreationDate
		{
			get { return (DateTime) GetPropertyValue(CategoryConstants.IdCreationDate); }
			set { SetPropertyValue(CategoryConstants.IdCreationDate, value, false); }
		}

		public virtual DateTime ModificationDateUtc
		{
			get { return (DateTime)GetPropertyValue(CategoryConstants.IdModificationDateUtc); }
			set { SetPropertyValue(CategoryConstants.IdModificationDateUtc, value, false); }
		}

		#region IModelItem methods

		/// <summary>
		/// Any property id not handled below yields null.
		/// </summary>
		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			object result = null;

			switch (property.Id)
			{
				case CategoryConstants.IdName:
					IModelLocalizableString names = Names;
					// When there is no Names value, Name is null. When there is no localization
					// provider, a null language code is passed to GetString.
					if (names != null)
					{
						ILatteModel model = (ItemType as IModelItemTypeInternal).Model as ILatteModel;
						ILatteLocalizationProvider localizationProvider = model.LocalizationProvider;
						string langCode = (localizationProvider == null) ? null : localizationProvider.LanguageCode;
						result = names.GetString(langCode, true);
					}
					break;
				case CategoryConstants.IdLongName:
					IModelItemTypeInternal itemType = ItemType as IModelItemTypeInternal;
					ILatteModel latteModel = itemType.Model as ILatteModel;
					// The "." separator is used only when the model has no user preferences.
					string separator = ".";
					IUserPreferences userPreferences = latteModel.UserPreferences;
					if (userPreferences != null)
						separator = userPreferences.CategoryLongNameSeparator;
					StringBuilder sb = new StringBuilder();
					// The name is built from the leaf upward. For C with parent B and grandparent
					// A, with separator ".", the text goes "C", then "B.C", then "A.B.C".
					sb.Append(Name);
					// An ancestor met again ends the walk, so a cycle such as A->B->A stops.
					HashSet<string> seenIds = new HashSet<string> { Id };
					ICategory parentCategory = ParentCategory;
					while (parentCategory != null && seenIds.Add(parentCategory.Id))
					{
						sb.Insert(0, separator);
						sb.Insert(0, parentCategory.Name);
						ICategory tempCategory = parentCategory.ParentCategory;
						if (tempCategory != parentCategory)	//	check for security, avoiding infinite loops
							parentCategory = tempCategory;
						else
							parentCategory = null;
					}
					result = sb.ToString();
					break;
				case CategoryConstants.IdParentCategory:
					// ParentCategory is resolved through the id property, so it always reflects
					// the current ParentCategoryId; a type without that property has no parent.
					ModelIdValueProperty idValueProp = GetProperty(CategoryConstants.IdParentCategoryId, null, true) as ModelIdValueProperty;
					// This is null when the referenced item is not an ICategory.
					result = (idValueProp == null) ? null : idValueProp.ReferencedItem as ICategory;
					break;
			}
			return result;
		}

		/// <summary>
		/// Derived values are written back into their stored sources, so nothing is kept for Name
		/// or ParentCategory themselves.
		/// </summary>
		public override void SetDerivedPropertyValue(IModelProperty property, object value)
		{
			string id = property.Id;

			switch (id)
			{
				case CategoryConstants.IdName:
					ILatteModel latteModel = (ItemType as IModelItemTypeInternal).Model as ILatteModel;
					ILatteLocalizationProvider localizationProvider = latteModel.LocalizationProvider;
					IModelLocalizableString names = Names;

					// The name replaces only the entry for the current language; entries for other
					// languages in Names stay as they are.
					names.SetString(localizationProvider.LanguageCode, value as string);
					break;
				case CategoryConstants.IdParentCategory:
					ICategory parentCategory = value as ICategory;
					// Only the id is stored. Assigning null clears the parent, and a later read of
					// ParentCategory resolves the id again.
					ParentCategoryId = (parentCategory == null) ? null : parentCategory.Id;
					break;
			}
		}
		#endregion

		/// <summary>
		/// The base work runs first, so the MarkedForCommit and NeverCommitted values it leaves are
		/// the ones tested here.
		/// </summary>
		public override void PreprocessCommit()
		{
			base.PreprocessCommit();

			if (MarkedForCommit)
			{
				// Passing true keeps any date that the caller set explicitly before the commit.
				UpdateModificationDateUtc(true);
				if (NeverCommitted)
				{
					UpdateCreationDate(true);
				}
			}
		}

		public override void NotifyPropertyChanged(IModelPropertyInternal property)
		{
			base.NotifyPropertyChanged(property);

			// Name has no stored value, so a change to Names must also be raised as a change to
			// Name for listeners.
			if (property != null)
			{
				if (property.PropertyType != null)
				{
					switch (property.PropertyType.Id)
					{
						case CategoryConstants.IdNames:
							FirePropertyChanged("Name");
							break;
					}
				}
			}
		}

		/// <summary>
		/// This base value is Unspecified; subclasses such as CollaborationType return their own
		/// kind.
		/// </summary>
		public virtual LatteItemKind ItemKind
		{
			get { return LatteItemKind.Unspecified; }
		}

		#region Utilities

		/// <summary>
		/// Rebuilding the value from its parts drops ticks below a millisecond. When the model
		/// rounds to seconds, the milliseconds are dropped too, so 10:15:30.742 becomes
		/// 10:15:30.000.
		/// </summary>
		protected virtual void UpdateModificationDateUtc(bool onlyIfUnmodified)
		{
			IModelPropertyInternal property = GetProperty(CategoryConstants.IdModificationDateUtc, null, true) as IModelPropertyInternal;
			if (onlyIfUnmodified == false || property.Modified == false)
			{
				IModelPropertyTypeInternal propertyType = property.PropertyType as IModelPropertyTypeInternal;
				IModel model = propertyType.Model;
				DateTime now = DateTime.UtcNow;
				if (model.RoundModificationDatesToSeconds)
				{
					ModificationDateUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0, DateTimeKind.Utc);
				}
				else
				{
					ModificationDateUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Utc);
				}
				// The new value is marked for commit so that the stamp is saved with the item.
				property.MarkedForCommit = true;
			}
		}

		/// <summary>
		/// Unlike the modification date, this uses local time with DateTimeKind.Local and keeps the
		/// milliseconds.
		/// </summary>
		protected virtual void UpdateCreationDate(bool onlyIfUnmodified)
		{
			IModelPropertyInternal property = GetProperty(CategoryConstants.IdCreationDate, null, true) as IModelPropertyInternal;
			if (onlyIfUnmodified == false || property.Modified == false)
			{
				DateTime now = DateTime.Now;
				CreationDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Local);
				(GetProperty(CategoryConstants.IdCreationDate, null, true) as IModelPropertyInternal).MarkedForCommit = true;
			}
		}

		#endregion
	}
}
