/*
 * Pairs an activity day with a calendar day. Both references are set once in the constructor and
 * returned unchanged.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	public class Day : IDay
	{
		#region Constructor

		public Day(IActivityDay activityDay, ICalendarDay calendarDay)
		{
			this.activityDay = activityDay;
			this.calendarDay = calendarDay;
		}

		#endregion

		#region IDay members

		public IActivityDay ActivityDay
		{
			get { return activityDay; }
		}

		public ICalendarDay CalendarDay
		{
			get { return calendarDay; }
		}

		#endregion

		#region Data members

		private IActivityDay activityDay;
		private ICalendarDay calendarDay;

		#endregion
	}
}
