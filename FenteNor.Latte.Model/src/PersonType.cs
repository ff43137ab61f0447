using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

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
			RemovePropertyType("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E");
			RemovePropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295");
		}
	}
}
