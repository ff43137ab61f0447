/*
 * Person is a category item whose display name is composed from its first and last name rather
 * than stored. The inherited localized names, parent category and name setter throw
 * NotSupportedException, which matches the property types that PersonType removes. FirstName and
 * LastName are plain stored properties keyed by PersonType's ids.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class Person : Category, IPerson
	{
		public Person(FenteNor.Cafe.Model.IModelProperty parentProperty,FenteNor.Cafe.Model.IModelItemType itemType):base(parentProperty,itemType)
		{}

		public string FirstName
		{
			get { return (string) GetPropertyValue(PersonType.FirstNamePropId); }
			set { SetPropertyValue(PersonType.FirstNamePropId, value); }
		}
		
		public string LastName
		{
			get { return (string) GetPropertyValue(PersonType.LastNamePropId); }
			set { SetPropertyValue(PersonType.LastNamePropId, value); }
		}
		
		public override IModelLocalizableString Names
		{
			get { throw new NotSupportedException("Property IPerson.Names not supported for backwards compatibility, reserved for future use"); }
			set { throw new NotSupportedException("Property IPerson.Names not supported for backwards compatibility, reserved for future use"); }
		}

		public override string Name
		{
			get 
			{
                // Reads the IdName value, which GetDerivedPropertyValue below builds from the two
                // name parts; there is no way to set it directly.
                return (string)GetPropertyValue(CategoryConstants.IdName);
			}
			set { throw new NotSupportedException("Property IPerson.Name not supported"); }
		}
		
		public override string ParentCategoryId
		{
			get { throw new NotSupportedException("Property IPerson.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
			set { throw new NotSupportedException("Property IPerson.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
		}
		
		public override LatteItemKind ItemKind
		{
			get { return LatteItemKind.Person; }
		}

		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			// Any other id returns null without consulting the base class.
			object retVal = null;
			switch (property.Id)
			{
				case CategoryConstants.IdName:
					// Trim drops the separator when a part is missing: FirstName "Ada" with
					// LastName null formats as "Ada " and yields "Ada", and both null yield an
					// empty string.
					retVal = string.Format("{0} {1}", FirstName, LastName).Trim();
                    break;				
			}
			return retVal;
		}
	}
}
