/*
 * Kinds of activity entry: start and end times, a duration, or a fixed cost, with zero meaning
 * unspecified.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ActivityEntryType enumeration
	// -----------------------------------------------------------------------------------------------

	public enum ActivityEntryType
	{
		Unspecified = 0,
		StartTimeEndTime = 1,
		Duration = 2,
		FixedCost = 3,
	}
}
