using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Item type for weekday descriptors: planned minutes, the break window, and the derived
    /// DayOfWeek.
    /// </summary>
    public class WeekdayDescriptorType : ModelItemType
    {
        #region constructor

        public WeekdayDescriptorType()
            : base(typeof(WeekdayDescriptor), typeof(IWeekdayDescriptor))
        {
            AddPropertyType("6BC149A6-69E5-4862-B7C0-3A1C132DD23C",
                "PlannedWorkingMinutes", DataType.Integer, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType("93B15B9E-BC3F-4FE6-9610-AFEA5EF12779",
                "PlannedBreakStartTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType("62CF80BD-6F1D-4174-BAEF-D1CF79047CD1",
                "PlannedBreakEndTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // Note: this property must be registerd at the end, because base constructor 
            //       might call WeekdayDescriptor.SetDerivedPropertyValue()
            AddDerivedValuePropertyType("5A803163-6FE4-4B53-98E3-BD77471C1263",
                "DayOfWeek", DataType.Enum, null);
        }

        #endregion
    }
}
