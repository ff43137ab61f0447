using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;

namespace FenteNor.Latte.Model
{
    public class CalendarDayType : ModelItemType
    {
        public CalendarDayType()
            : base(typeof(CalendarDay), typeof(ICalendarDay))
        {
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.DayOfYear, "DayOfYear", DataType.Integer, true);
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.Comment, "Comment", DataType.String, true);
            // DayKind is stored under the name DayKindInternal. IsHoliday and the holiday duration
            // defaults are derived from it.
            this.AddEnumValuePropertyType(LatteModelGuid.CalendarDay.Properties.DayKind, "DayKindInternal", typeof(TipDayKindInternal), null, true);
            this.AddIdPropertyType(LatteModelGuid.CalendarDay.Properties.LeaveTypeId, "LeaveTypeId", true, true, Accessibility.AllowFullAccess, typeof(LeaveTypeIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.LeaveType, true));
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.AnnualLeaveYear, "AnnualLeaveYear", DataType.Integer, true, -1);
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.LeaveComment, "LeaveComment", DataType.String, true);
            this.AddLocalizableStringPropertyType(LatteModelGuid.CalendarDay.Properties.HolidayNames, "HolidayNames", true);
            this.AddLocalizableStringPropertyType(LatteModelGuid.CalendarDay.Properties.HolidayDescriptions, "HolidayDescriptions", true);
            // Date is a reference value tied to the CalendarYear item type rather than a plain
            // stored value; CalendarDay exposes it read-only.
            this.AddReferenceValuePropertyType(LatteModelGuid.CalendarDay.Properties.Date, "Date", LatteModelGuid.CalendarYear.ItemType, DataType.Date);
            this.AddEnumValuePropertyType(LatteModelGuid.CalendarDay.Properties.HolidayDurationUnitInternal, "HolidayDurationUnitInternal", typeof(TipDayDurationUnit), null, true);
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.HolidayDurationInternal, "HolidayDurationInternal", DataType.Integer, true);
            this.AddEnumValuePropertyType(LatteModelGuid.CalendarDay.Properties.LeaveDayDurationUnitInternal, "LeaveDayDurationUnitInternal", typeof(TipDayDurationUnit), null, true);
            // Registered as DayLeaveDurationInternal. CalendarDay.LeaveDayDurationInternal reads
            // and writes this id.
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.DayLeaveDurationInternal, "DayLeaveDurationInternal", DataType.Integer, true);
            this.AddPropertyType(LatteModelGuid.CalendarDay.Properties.Flags, "Flags", DataType.Integer, true);

            // The derived properties below have no storage of their own.
            // CalendarDay.GetDerivedPropertyValue computes them from the stored properties above,
            // and SetDerivedPropertyValue writes them through to those properties.
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.IsHoliday, "IsHoliday", DataType.Boolean, null);
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.IsLeaveDay, "IsLeaveDay", DataType.Boolean, null);
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.HolidayDurationUnit, "HolidayDurationUnit", DataType.Enum, null);
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.HolidayDuration, "HolidayDuration", DataType.Integer, null);
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.LeaveDayDurationUnit, "LeaveDayDurationUnit", DataType.Enum, null);
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.LeaveDayDuration, "LeaveDayDuration", DataType.Integer, null);
            // Flag1 and Flag2 both live in the Flags bit field registered above.
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.Flag1, "Flag1", DataType.Enum, null);
            this.AddDerivedValuePropertyType(LatteModelGuid.CalendarDay.Properties.Flag2, "Flag2", DataType.Enum, null);
        }
    }
}
