/*
 * A category giving a separate rate together with its conditions: a day-of-week range, a
 * public-holiday flag, a time-of-day range, a work type and two activity flag states.
 * ConditionsDisplayText renders these conditions as text.
 */
using System;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IHourlyRateException interface
	// -----------------------------------------------------------------------------------------------

	public interface IHourlyRateException : ICategory
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		string ConditionsDisplayText { get; }

		decimal Rate { get; set; }
		string RateDisplayText { get; }

		TipDayOfWeek StartDayOfWeek { get; set; }
		TipDayOfWeek EndDayOfWeek { get; set; }
		bool IsPublicHoliday { get; set; }

		/// <summary>
		/// These are TimeSpan values within a day, unlike the nullable DateTime start and end on
		/// IActivity.
		/// </summary>
		TimeSpan StartTime { get; set; }
		string StartTimeDisplayText { get; }

		TimeSpan EndTime { get; set; }
		string EndTimeDisplayText { get; }

		string WorkTypeId { get; set; }
		IWorkType WorkType { get; set; }
		string WorkTypeDisplayText { get; }

		LatteFlagState ActivityFlag1 { get; set; }
		LatteFlagState ActivityFlag2 { get; set; }
	}
}
