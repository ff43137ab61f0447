/*
 * Holds calendar years keyed by year number, and through them the days of each year. A day lookup
 * first finds or creates the year via the simple sub-item mechanism of SimpleContainerModelItem.
 * It then looks in that year's CalendarYearDays by an id made of the zero-padded year, month and
 * day. With createIfNull the year and the day are created on demand; otherwise null is returned
 * when either is missing.
 */
using System;
using System.Collections.Generic;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;


namespace FenteNor.Latte.Model
{
    public class CalendarDays : SimpleContainerModelItem, ICalendarDays
    {
        public CalendarDays(IModelProperty parentProperty, IModelItemType itemType) : base (parentProperty, itemType)
        { }

        public ICalendarYear CreateOrGetCalendarYear(int year, bool createIfNull = false)
        {
            // The single int is the year. CalendarDaysType.CreateSimpleSubModelItemPropertyId
            // turns this list into the year's property id.
            IList<object> idValues = new List<object>();
            idValues.Add(year);
            return this.CreateOrGetSimpleSubModelItem(idValues, createIfNull) as ICalendarYear;
        }
        public ICalendarYear CreateOrGetCalendarYear(string id, bool createIfNull = false)
        {
            ICalendarYear calendarYear = null;
            int year = -1;
            // An id that is not an integer returns null and creates nothing, even when
            // createIfNull is true.
            if (int.TryParse(id, out year))
            {
                calendarYear = this.CreateOrGetCalendarYear(year, createIfNull);
            }
            return calendarYear;
        }
        public void RemoveCalendarYear(ICalendarYear calendarYear)
        {
            this.RemoveSimpleSubModelItem(calendarYear);
        }
        public bool UnloadCalendarYear(ICalendarYear calendarYear)
        {
            return this.UnloadSimpleSubModelItem(calendarYear);
        }

        public ICalendarDay CreateOrGetCalendarDay(DateTime date, bool createIfNull = false)
        {
            ICalendarDay calendarDay = null;

            // The year is created before the day is looked up, so with createIfNull a new year is
            // added even before it is known whether the day exists.
            ICalendarYear calendarYear = this.CreateOrGetCalendarYear(date.Year, createIfNull);
            if (calendarYear != null)
            {
                string calendarDayId = this.ConvertDateToCalendarDayId(date);
                calendarDay = calendarYear.CalendarYearDays[calendarDayId];
                if (calendarDay == null)
                {
                    if (createIfNull == true)
                    {
                        // The year only creates the day; it becomes part of CalendarYearDays only
                        // through the Add call that follows.
                        calendarDay = calendarYear.CreateCalendarDay(date);
                        calendarYear.CalendarYearDays.Add(calendarDay);
                    }
                }
            }

            return calendarDay;
        }
        public ICalendarDay CreateOrGetCalendarDay(string id, bool createIfNull = false)
        {
            // The id is converted from its XML string form to a Date by CafeConvert and then
            // handled like a DateTime lookup.
            DateTime date = (DateTime)CafeConvert.ToTechnicalDataType(id, TechnicalDataType.XmlString, TechnicalDataType.Object, DataType.Date, DataType.Date);
            return this.CreateOrGetCalendarDay(date, createIfNull);
        }
        public void RemoveCalendarDay(ICalendarDay calendarDay)
        {
            if (calendarDay != null)
            {
                int year = calendarDay.Date.Year;
                // The year is looked up without creating it, so removing a day of a year that does
                // not exist does nothing.
                ICalendarYear calendarYear = this.CreateOrGetCalendarYear(year);
                if (calendarYear != null)
                {
                    calendarYear.CalendarYearDays.Remove(calendarDay);
                }
            }
        }

        public string ConvertDateToCalendarDayId(DateTime date)
        {
            // Builds the day key as a four-digit year, two-digit month and two-digit day joined by
            // hyphens. This must match the ids the year's day collection uses.
            return date.Year.ToString("0000") + '-' + date.Month.ToString("00") + '-' + date.Day.ToString("00");
        }
    }
}
