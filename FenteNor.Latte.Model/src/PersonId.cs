/*
 * PersonId is an item holding one id reference to a person, and PersonIdType defines that
 * reference so its value resolves through PersonIdValueProperty.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	public class PersonId : ModelItem, IPersonId
	{
		public PersonId(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType itemType) : base(parentProperty, itemType)
		{
		}

		public IPerson Person
		{
			// Resolves the stored id through the reference property's ReferencedItem.
			get{ return (GetProperty(PersonIdType.PersonPropId) as ModelIdValueProperty).ReferencedItem as IPerson;}
		}
	}
	
	public class PersonIdType : ModelItemType
	{
		public const string PersonPropId = "C9E7033A-C611-4213-B6E0-3E1B7329C92B";

		public PersonIdType() : base(typeof(PersonId), typeof(IPersonId))
		{
		    // Clearing any entry under this id first lets the next call define it afresh, with
		    // PersonIdValueProperty as its native type and a validator for the Person kind.
		    PropertyTypes.Remove(PersonPropId);
		    AddIdPropertyType(PersonPropId, null, true, true, Accessibility.AllowFullAccess, typeof(PersonIdValueProperty), new Model.Validation.ItemCategoryIdValidator(LatteItemKind.Person, false));
		}
	}
}
