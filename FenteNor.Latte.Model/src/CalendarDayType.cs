/*
 * Defines the property layout of CalendarDay. The constructor binds the CalendarDay class and the
 * ICalendarDay interface, then registers each stored property with its id, name and data type. It
 * then registers the derived properties, whose values CalendarDay computes in its
 * GetDerivedPropertyValue and SetDerivedPropertyValue switches.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class CalendarDayType : ModelItemType
    {
        public CalendarDayType()
            : base(typeof(CalendarDay), typeof(ICalendarDay))
        {
            this.AddPropertyType(CalendarDayConstants.IdDayOfYear, "DayOfYear", DataType.Integer, true);
            this.AddPropertyType(CalendarDayConstants.IdComment, "Comment", DataType.String, true);
            this.AddEnumValuePropertyType(CalendarDayConstants.IdDayKindInternal, "DayKindInternal", typeof(TipDayKindInternal), null, true);
            // LeaveTypeId is registered as an id property backed by LeaveTypeIdValueProperty, with
            // a validator tied to the LeaveType item category. CalendarDay.LeaveType reads the
            // referenced item through this property.
            this.AddIdPropertyType(CalendarDayConstants.IdLeaveTypeId, "LeaveTypeId", true, true, Accessibility.AllowFullAccess, typeof(LeaveTypeIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.LeaveType, true));
            this.AddPropertyType(CalendarDayConstants.IdAnnualLeaveYear, "AnnualLeaveYear", DataType.Integer, true, -1);
            this.AddPropertyType(CalendarDayConstants.IdLeaveComment, "LeaveComment", DataType.String, true);
            this.AddLocalizableStringPropertyType(CalendarDayConstants.IdHolidayNames, "HolidayNames", true);
            this.AddLocalizableStringPropertyType(CalendarDayConstants.IdHolidayDescriptions, "HolidayDescriptions", true);
            // Date is registered as a reference value linked to CafeModelConstants.IdId with the
            // Date data type. CalendarDay gives it no setter.
            this.AddReferenceValuePropertyType(CalendarDayConstants.IdDate, "Date", CafeModelConstants.IdId, DataType.Date);
            this.AddEnumValuePropertyType(CalendarDayConstants.IdHolidayDurationUnitInternal, "HolidayDurationUnitInternal", typeof(TipDayDurationUnit), null, true);
            this.AddPropertyType(CalendarDayConstants.IdHolidayDurationInternal, "HolidayDurationInternal", DataType.Integer, true);
            this.AddEnumValuePropertyType(CalendarDayConstants.IdLeaveDayDurationUnitInternal, "LeaveDayDurationUnitInternal", typeof(TipDayDurationUnit), null, true);
            // The registered name is "DayLeaveDurationInternal", while the CalendarDay accessor is
            // named LeaveDayDurationInternal. Any lookup by name has to use the registered
            // spelling.
            this.AddPropertyType(CalendarDayConstants.IdLeaveDayDurationInternal, "DayLeaveDurationInternal", DataType.Integer, true);
            this.AddPropertyType(CalendarDayConstants.IdFlags, "Flags", DataType.Integer, true);

            // Derived properties store no value of their own. Each id needs a matching case in
            // CalendarDay's switches; an id without one reads as null and ignores writes.
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdIsHoliday, "IsHoliday", DataType.Boolean, null);
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdIsLeaveDay, "IsLeaveDay", DataType.Boolean, null);
            // The enum-typed derived properties are registered with DataType.Enum and no enum
            // type. The stored enum properties above pass theirs with typeof.
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdHolidayDurationUnit, "HolidayDurationUnit", DataType.Enum, null);
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdHolidayDuration, "HolidayDuration", DataType.Integer, null);
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdLeaveDayDurationUnit, "LeaveDayDurationUnit", DataType.Enum, null);
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdLeaveDayDuration, "LeaveDayDuration", DataType.Integer, null);
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdFlag1, "Flag1", DataType.Enum, null);
            this.AddDerivedValuePropertyType(CalendarDayConstants.IdFlag2, "Flag2", DataType.Enum, null);
        }
    }
}
