/*
 * Registers the item type of a weekday descriptor: an integer for planned working minutes, two
 * durations for the planned break start and end, and the derived DayOfWeek enum whose value
 * WeekdayDescriptor computes from its Id.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class WeekdayDescriptorType : ModelItemType
    {
        #region constructor

        public WeekdayDescriptorType()
            : base(typeof(WeekdayDescriptor), typeof(IWeekdayDescriptor))
        {
            AddPropertyType(WeekdayDescriptorConstants.IdPlannedWorkingMinutes,
                "PlannedWorkingMinutes", DataType.Integer, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // Duration is the data type matched to WeekdayDescriptor's TimeSpan properties, whose
            // getters cast the stored value to TimeSpan.
            AddPropertyType(WeekdayDescriptorConstants.IdPlannedBreakStartTime,
                "PlannedBreakStartTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType(WeekdayDescriptorConstants.IdPlannedBreakEndTime,
                "PlannedBreakEndTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // Note: this property must be registerd at the end, because base constructor 
            //       might call WeekdayDescriptor.SetDerivedPropertyValue()
            AddDerivedValuePropertyType(WeekdayDescriptorConstants.IdDayOfWeek,
                "DayOfWeek", DataType.Enum, null);
        }

        #endregion
    }
}
