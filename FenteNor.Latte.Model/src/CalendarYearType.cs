/*
 * Describes the schema of a calendar-year model item, binding the CalendarYear class to
 * ICalendarYear and registering its properties. It carries version metadata, an integer product
 * code number with a derived enum product code, a year value and an owned list of day items whose
 * schema comes from CalendarDayType.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class CalendarYearType : ModelItemType
    {
        public CalendarYearType() : 
                base(typeof(CalendarYear), typeof(ICalendarYear))
        {
            this.AddVersionNumberPropertyType(CalendarYearConstants.IdVersionNumber, "VersionNumber", true);
            this.AddPropertyType(
                CalendarYearConstants.IdProductCodeNumber, "ProductCodeNumber", DataType.Integer, 
                true, null, null, Accessibility.AllowFullAccess, true, true);
            // ProductCode has no stored value of its own; it is declared as a derived enum beside
            // the stored integer ProductCodeNumber.
            this.AddDerivedValuePropertyType(
                CalendarYearConstants.IdProductCode, "ProductCode", DataType.Enum);
            this.AddVersionNumberPropertyType(
                CalendarYearConstants.IdMinimumCompatibleVersionNumber, "MinimumCompatibleVersionNumber", true);
            this.AddReferenceValuePropertyType(CalendarYearConstants.IdYear, "Year", CafeModelConstants.IdId, DataType.Integer);
            // The day list is owned under both persistence modes, so its day items are stored with
            // the year.
            this.AddListMapModelItemPropertyType(CalendarYearConstants.IdCalendarYearDays, "CalendarYearDays", new CalendarDayType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
        }
    }
}
