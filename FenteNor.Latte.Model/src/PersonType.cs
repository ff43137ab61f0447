/*
 * Defines the person item schema: two stored string properties for the name parts, on top of the
 * category schema minus its names and parent category entries.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class PersonType : CategoryType
	{
		public const string FirstNamePropId = "01B14707-CEE0-4F87-A742-2562F15F086C";
		public const string LastNamePropId = "38EDCA33-A972-462E-94C1-023E1C8099AD";

		public PersonType() : base(typeof(Person), typeof(IPerson))
		{
			AddPropertyType(FirstNamePropId, "FirstName", DataType.String, true);
			AddPropertyType(LastNamePropId, "LastName", DataType.String, true);

			// Remove these inherited values
			RemovePropertyType(CategoryConstants.IdNames);
			// These removals pair with Person, whose Names and ParentCategoryId accessors throw.
			RemovePropertyType(CategoryConstants.IdParentCategoryId);
		}
	}
}
