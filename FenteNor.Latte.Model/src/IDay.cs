/*
 * Pairs the activity day and the calendar day for one date, the type that ILatteModel.GetDay
 * returns.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IDay interface
	// -----------------------------------------------------------------------------------------------

	public interface IDay
	{
		IActivityDay ActivityDay { get; }
		ICalendarDay CalendarDay { get; }
	}
}
