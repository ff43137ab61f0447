/*
 * Declares calendar days grouped into calendar years. Years are found by number or id and days by
 * date or id, each lookup with an optional create-if-null flag. A whole year can be unloaded,
 * while single days can only be removed. ConvertDateToCalendarDayId gives the string key for a
 * date.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ICalendarDays interface
	// -----------------------------------------------------------------------------------------------

	public interface ICalendarDays : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		ICalendarYear CreateOrGetCalendarYear(int year, bool createIfNull = false);
		ICalendarYear CreateOrGetCalendarYear(string id, bool createIfNull = false);

		void RemoveCalendarYear(ICalendarYear calendarYear);

		bool UnloadCalendarYear(ICalendarYear calendarYear);

		ICalendarDay CreateOrGetCalendarDay(DateTime date, bool createIfNull = false);
		ICalendarDay CreateOrGetCalendarDay(string id, bool createIfNull = false);

		void RemoveCalendarDay(ICalendarDay calendarDay);

		string ConvertDateToCalendarDayId(DateTime date);
	}
}
