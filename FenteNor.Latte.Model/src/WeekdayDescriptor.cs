/*
 * Model item holding the planned working minutes and planned break start and end of one weekday,
 * with the weekday itself not stored but derived from the item's Id. The typed properties read and
 * write values registered by WeekdayDescriptorType, and the GetDerivedPropertyValue and
 * SetDerivedPropertyValue overrides map DayOfWeek to and from the Id.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class WeekdayDescriptor : ModelItem, IWeekdayDescriptor
    {
        #region constructor

        public WeekdayDescriptor(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        #endregion

        #region IWeekdayDescriptor Members

        public TipDayOfWeek DayOfWeek
        {
            get
            {
                // Read through the derived-value path, which turns the Id into the enum value.
                return (TipDayOfWeek)GetPropertyValue(WeekdayDescriptorConstants.IdDayOfWeek);
            }
        }

        public int PlannedWorkingMinutes
        {
            get
            {
                return (int)GetPropertyValue(WeekdayDescriptorConstants.IdPlannedWorkingMinutes);
            }

            set
            {
                SetPropertyValue(WeekdayDescriptorConstants.IdPlannedWorkingMinutes,
                    value, false);
            }
        }

        public TimeSpan PlannedBreakStartTime
        {
            get
            {
                return (TimeSpan)GetPropertyValue(WeekdayDescriptorConstants.IdPlannedBreakStartTime);
            }

            set
            {
                SetPropertyValue(WeekdayDescriptorConstants.IdPlannedBreakStartTime,
                    value, false);
            }
        }

        public TimeSpan PlannedBreakEndTime
        {
            get
            {
                return (TimeSpan)GetPropertyValue(WeekdayDescriptorConstants.IdPlannedBreakEndTime);
            }

            set
            {
                SetPropertyValue(WeekdayDescriptorConstants.IdPlannedBreakEndTime,
                    value, false);
            }
        } 

        #endregion

        #region ModelItem Members

        /// <summary>
        /// The Id holds the weekday's enum value plus one as a string: Id "3" converts to 3, minus
        /// one gives the TipDayOfWeek with value 2. Any other property returns null.
        /// </summary>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;
            if (property.Id == 
                    WeekdayDescriptorConstants.IdDayOfWeek)
                result = Enum.ToObject(typeof(TipDayOfWeek), Convert.ToInt32(this.Id) - 1);

            return result;
        }

        /// <summary>
        /// Inverse of the getter: a DayOfWeek with value 2 sets Id to "3"; other property ids are
        /// ignored.
        /// </summary>
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id ==
                    WeekdayDescriptorConstants.IdDayOfWeek)
                this.Id = (Convert.ToInt32(value) + 1).ToString();
        } 

        #endregion
    }
}
