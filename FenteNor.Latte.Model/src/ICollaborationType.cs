/*
 * A category that adds two flags to a collaboration type: whether the effort is solo and whether
 * it is interrupting.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ICollaborationType interface
	// -----------------------------------------------------------------------------------------------

	public interface ICollaborationType : ICategory
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		bool IsSoloEffort { get; set; }

		bool IsInterrupting { get; set; }
	}
}
