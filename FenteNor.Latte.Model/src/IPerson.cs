/*
 * A category for a person that adds a first and a last name. Activities refer to persons through
 * IPersonId entries.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IPerson interface
	// -----------------------------------------------------------------------------------------------

	public interface IPerson : ICategory
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		string FirstName { get; set; }
		string LastName { get; set; }
	}
}
