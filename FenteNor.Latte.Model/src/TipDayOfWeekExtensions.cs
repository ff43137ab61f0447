/*
 * Converts System.DayOfWeek to TipDayOfWeek through an explicit switch, so the result never
 * depends on how either enum numbers its days.
 */
using SysDayOfWeek = System.DayOfWeek;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// TipDayOfWeekExtensions class
	// -----------------------------------------------------------------------------------------------

	public static class TipDayOfWeekExtensions
	{
		// -------------------------------------------------------------------------------------------
		// Public class methods

		public static TipDayOfWeek FromDayOfWeek(SysDayOfWeek dayOfWeek)
		{
			// The result starts as Unspecified, which is also what comes back for any value
			// outside the seven named days, such as (DayOfWeek)7.
			TipDayOfWeek tipDayOfWeek = TipDayOfWeek.Unspecified;

			// Each case names the day on both sides, so Sunday, which is 0 in System.DayOfWeek,
			// maps to TipDayOfWeek.Sunday whatever that member's value is.
			switch (dayOfWeek)
			{
				case SysDayOfWeek.Monday:
					tipDayOfWeek = TipDayOfWeek.Monday;
					break;

				case SysDayOfWeek.Tuesday:
					tipDayOfWeek = TipDayOfWeek.Tuesday;
					break;

				case SysDayOfWeek.Wednesday:
					tipDayOfWeek = TipDayOfWeek.Wednesday;
					break;

				case SysDayOfWeek.Thursday:
					tipDayOfWeek = TipDayOfWeek.Thursday;
					break;

				case SysDayOfWeek.Friday:
					tipDayOfWeek = TipDayOfWeek.Friday;
					break;

				case SysDayOfWeek.Saturday:
					tipDayOfWeek = TipDayOfWeek.Saturday;
					break;

				case SysDayOfWeek.Sunday:
					tipDayOfWeek = TipDayOfWeek.Sunday;
					break;
			}

			return tipDayOfWeek;
		}
	}
}
