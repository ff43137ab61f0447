/*
 * A category for a project that adds a cost center, an hourly rate by id or object, and a parent
 * project. It also exposes a read-only root project for the parent chain.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IProject interface
	// -----------------------------------------------------------------------------------------------

	public interface IProject : ICategory
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		string CostCenter { get; set; }

		string HourlyRateId { get; set; }
		IHourlyRate HourlyRate { get; set; }
		string HourlyRateDisplayText { get; }

		IProject ParentProject { get; set; }

		IProject RootProject { get; }
	}
}
