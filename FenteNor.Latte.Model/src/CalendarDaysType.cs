/*
 * Describes the CalendarDays container. Its only sub-item property holds CalendarYear items and is
 * set as the simple sub-item property. The overridden id builder turns a list holding one year
 * number into the property id that CalendarDays uses to create or find years.
 */
using System;
using System.Collections.Generic;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class CalendarDaysType : SimpleContainerModelItemType
    {
        public CalendarDaysType()
            : base(typeof(CalendarDays), typeof(ICalendarDays))
        {
            this.AddModelItemPropertyType(CalendarDaysConstants.IdCalendarYear, "CalendarYear", new CalendarYearType(), true, false);
            this.SimpleSubModelItemPropertyTypeId = CalendarDaysConstants.IdCalendarYear;
        }

        public override string CreateSimpleSubModelItemPropertyId(IList<object> idValues)
        {
            string id = "";

            // Only a list with exactly one Int32 yields an id, its plain decimal text. Any other
            // input, including null, gives an empty string.
            if ((idValues != null) && (idValues.Count == 1) && (idValues[0] is Int32))
            {
                id = ((Int32) idValues[0]).ToString();
            }

            return id;
        }
        /// <summary>
        /// Convenience overload that wraps the year in a list and uses the same rule.
        /// </summary>
        public string CreateSimpleSubModelItemPropertyId(Int32 year)
        {
            List<object> idValues = new List<object>();
            idValues.Add(year);
            return this.CreateSimpleSubModelItemPropertyId(idValues);
        }
    }
}
