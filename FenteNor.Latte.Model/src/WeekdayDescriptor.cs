using System;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Planned working time and break window for one weekday. The item Id encodes the day.
    /// </summary>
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
                // DayOfWeek is not stored. It is derived from Id in GetDerivedPropertyValue.
                return (TipDayOfWeek)GetPropertyValue("5A803163-6FE4-4B53-98E3-BD77471C1263");
            }
        }

        public int PlannedWorkingMinutes
        {
            get
            {
                return (int)GetPropertyValue("6BC149A6-69E5-4862-B7C0-3A1C132DD23C");
            }

            set
            {
                SetPropertyValue("6BC149A6-69E5-4862-B7C0-3A1C132DD23C",
                    value, false);
            }
        }

        public TimeSpan PlannedBreakStartTime
        {
            get
            {
                return (TimeSpan)GetPropertyValue("93B15B9E-BC3F-4FE6-9610-AFEA5EF12779");
            }

            set
            {
                SetPropertyValue("93B15B9E-BC3F-4FE6-9610-AFEA5EF12779",
                    value, false);
            }
        }

        public TimeSpan PlannedBreakEndTime
        {
            get
            {
                return (TimeSpan)GetPropertyValue("62CF80BD-6F1D-4174-BAEF-D1CF79047CD1");
            }

            set
            {
                SetPropertyValue("62CF80BD-6F1D-4174-BAEF-D1CF79047CD1",
                    value, false);
            }
        } 

        #endregion

        #region ModelItem Members

        /// <summary>
        /// Id is one-based and the enum is zero-based. For example, Id "1" maps to enum value 0 and
        /// Id "7" maps to value 6.
        /// </summary>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;
            if (property.Id == 
                    "5A803163-6FE4-4B53-98E3-BD77471C1263")
                result = Enum.ToObject(typeof(TipDayOfWeek), Convert.ToInt32(this.Id) - 1);

            return result;
        }

        /// <summary>
        /// This is the inverse of the getter. Enum value 2 becomes Id "3".
        /// </summary>
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id ==
                    "5A803163-6FE4-4B53-98E3-BD77471C1263")
                this.Id = (Convert.ToInt32(value) + 1).ToString();
        } 

        #endregion
    }
}
