/*
 * Stores one calendar day as model properties keyed by CalendarDayConstants ids, read and written
 * through the ModelItem base's GetPropertyValue and SetPropertyValue. Most public values are
 * derived from a few stored fields: DayKindInternal, LeaveTypeId, and the holiday and leave
 * duration and unit "Internal" fields. GetDerivedPropertyValue computes the derived values from
 * those fields. SetDerivedPropertyValue turns a write into changes of the same fields, so one
 * write can change other values; for example, a non-zero holiday duration makes the day a holiday.
 * The two flags are single bits packed into the integer Flags property by GetFlag and SetFlag.
 * Holiday names and descriptions are resolved with the language code of the owning model's
 * localization provider.
 */
using System;
using System.Text;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Exceptions;
using System.Reflection;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class CalendarDay : ModelItem, ICalendarDay
    {
        public CalendarDay(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        { }

        ///////////////////////////////////////////////////////////////////////////////
        // Plain Properties

        public DateTime Date { get { return (DateTime) this.GetPropertyValue(CalendarDayConstants.IdDate); } }
        public Int32 DayOfYear { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdDayOfYear); } set { this.SetPropertyValue(CalendarDayConstants.IdDayOfYear, value); } }
        public string Comment { get { return (string)this.GetPropertyValue(CalendarDayConstants.IdComment); } set { this.SetPropertyValue(CalendarDayConstants.IdComment, value); } }
        /// <summary>
        /// IsHoliday is also handled as a derived property below: reading it compares
        /// DayKindInternal with Holiday, and writing it rewrites the kind and the holiday duration
        /// fields.
        /// </summary>
        public Boolean IsHoliday { get { return (Boolean)this.GetPropertyValue(CalendarDayConstants.IdIsHoliday); } set { this.SetPropertyValue(CalendarDayConstants.IdIsHoliday, value); } }
        public virtual IModelLocalizableString HolidayNames { get { return this.GetPropertyValue(CalendarDayConstants.IdHolidayNames) as IModelLocalizableString; } set { this.SetPropertyValue(CalendarDayConstants.IdHolidayNames, value); } }
        /// <summary>
        /// Returns null when no names are stored. Otherwise it reaches the owning model through the
        /// item type cast to IModelItemTypeInternal and reads the localization provider's language
        /// code. If there is no provider, it passes a null language to GetString.
        /// </summary>
        public virtual string HolidayName { get { string s = null; IModelLocalizableString names = this.HolidayNames; if (names != null) { ILatteModel model = (this.ItemType as IModelItemTypeInternal).Model as ILatteModel;  ILatteLocalizationProvider localization = model.LocalizationProvider; string language = (localization != null) ? localization.LanguageCode : null; s = names.GetString(language, true); } return s; } }
        public virtual IModelLocalizableString HolidayDescriptions { get { return this.GetPropertyValue(CalendarDayConstants.IdHolidayDescriptions) as IModelLocalizableString; } set { this.SetPropertyValue(CalendarDayConstants.IdHolidayDescriptions, value); } }
        /// <summary>
        /// Resolves the description text the same way HolidayName resolves the name, through the
        /// model's localization provider.
        /// </summary>
        public virtual string HolidayDescription { get { string s = null; IModelLocalizableString description = this.HolidayDescriptions; if (description != null) { ILatteModel model = (this.ItemType as IModelItemTypeInternal).Model as ILatteModel;  ILatteLocalizationProvider localization = model.LocalizationProvider; string language = (localization != null) ? localization.LanguageCode : null; s = description.GetString(language, true); } return s; } }
        public TipDayDurationUnit HolidayDurationUnit { get { return (TipDayDurationUnit) this.GetPropertyValue(CalendarDayConstants.IdHolidayDurationUnit); } set { this.SetPropertyValue(CalendarDayConstants.IdHolidayDurationUnit, value); } }
        public Int32 HolidayDuration { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdHolidayDuration); } set { this.SetPropertyValue(CalendarDayConstants.IdHolidayDuration, value); } }
        public Boolean IsLeaveDay { get { return (Boolean)this.GetPropertyValue(CalendarDayConstants.IdIsLeaveDay); } set { this.SetPropertyValue(CalendarDayConstants.IdIsLeaveDay, value); } }
        public String LeaveTypeId { get { return (string)this.GetPropertyValue(CalendarDayConstants.IdLeaveTypeId); } set { this.SetPropertyValue(CalendarDayConstants.IdLeaveTypeId, value); } }
        /// <summary>
        /// Resolves the leave type through the ModelIdValueProperty registered for LeaveTypeId. The
        /// setter stores only the Id, and assigning null clears LeaveTypeId.
        /// </summary>
        public ILeaveType LeaveType { get { ModelIdValueProperty idValueProperty = this.GetProperty(CalendarDayConstants.IdLeaveTypeId) as ModelIdValueProperty; return (idValueProperty.ReferencedItem as ILeaveType); } set { LeaveTypeId = (value != null) ? value.Id : null; } }
        public Int32 AnnualLeaveYear { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdAnnualLeaveYear); } set { this.SetPropertyValue(CalendarDayConstants.IdAnnualLeaveYear, value); } }
        public string LeaveComment { get { return (string)this.GetPropertyValue(CalendarDayConstants.IdLeaveComment); } set { this.SetPropertyValue(CalendarDayConstants.IdLeaveComment, value); } }
        public TipDayDurationUnit LeaveDayDurationUnit { get { return (TipDayDurationUnit) this.GetPropertyValue(CalendarDayConstants.IdLeaveDayDurationUnit); } set { this.SetPropertyValue(CalendarDayConstants.IdLeaveDayDurationUnit, value); } }
        public Int32 LeaveDayDuration { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdLeaveDayDuration); } set { this.SetPropertyValue(CalendarDayConstants.IdLeaveDayDuration, value); } }

        /// <summary>
        /// Stored day kind. The derived setters below keep it at Holiday while the day is a
        /// holiday, at WorkingDay for leave without a holiday, and at Unspecified otherwise.
        /// </summary>
        public TipDayKindInternal DayKindInternal { get { return (TipDayKindInternal) this.GetPropertyValue(CalendarDayConstants.IdDayKindInternal); } set { this.SetPropertyValue(CalendarDayConstants.IdDayKindInternal, value); } }
        /// <summary>
        /// Stored holiday unit. When it is Unspecified on a holiday, the derived getters report
        /// Percent and 100.
        /// </summary>
        public TipDayDurationUnit HolidayDurationUnitInternal { get { return (TipDayDurationUnit) this.GetPropertyValue(CalendarDayConstants.IdHolidayDurationUnitInternal); } set { this.SetPropertyValue(CalendarDayConstants.IdHolidayDurationUnitInternal, value); } }
        public Int32 HolidayDurationInternal { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdHolidayDurationInternal); } set { this.SetPropertyValue(CalendarDayConstants.IdHolidayDurationInternal, value); } }
        /// <summary>
        /// Stored leave unit and duration, treated like the holiday pair. The derived getters show
        /// them only while LeaveTypeId is non-empty.
        /// </summary>
        public TipDayDurationUnit LeaveDayDurationUnitInternal { get { return (TipDayDurationUnit) this.GetPropertyValue(CalendarDayConstants.IdLeaveDayDurationUnitInternal); } set { this.SetPropertyValue(CalendarDayConstants.IdLeaveDayDurationUnitInternal, value); } }
        public Int32 LeaveDayDurationInternal { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdLeaveDayDurationInternal); } set { this.SetPropertyValue(CalendarDayConstants.IdLeaveDayDurationInternal, value); } }
        /// <summary>
        /// Bit field backing Flag1 (bit 0) and Flag2 (bit 1). It is read and written only through
        /// GetFlag and SetFlag.
        /// </summary>
        public Int32 Flags { get { return (Int32)this.GetPropertyValue(CalendarDayConstants.IdFlags); } set { this.SetPropertyValue(CalendarDayConstants.IdFlags, value); } }
        /// <summary>
        /// Reads bit flagIndex of Flags and adds 1, so a clear bit gives the state with numeric
        /// value 1 and a set bit gives the state with value 2. Example: Flags 2, index 1: mask 2,
        /// buffer 2, shifted back to 1, so the state with value 2 is returned.
        /// </summary>
        public LatteFlagState GetFlag(int flagIndex)
        {
            LatteFlagState flagState = LatteFlagState.Unspecified;
            // Only indexes 0 and 1 are valid, because only two flags are packed into Flags.
            if ((flagIndex < 0) || (2 <= flagIndex))
            {
                throw new ModelException(CafeModelErrorCodes.IndexOutOfRange, flagIndex, MethodInfo.GetCurrentMethod().Name);
            }

            int flags = this.Flags;
            int mask = 1;
            mask <<= flagIndex;
            int buffer = flags & mask;
            buffer >>= flagIndex;
            flagState = ((LatteFlagState) (buffer + 1));

            return flagState;
        }
        /// <summary>
        /// Writes one bit of Flags. A state with numeric value 1 leaves the bit clear and value 2
        /// sets it. Example: Flags 3, SetFlag(1, state 1): buffer 2 is subtracted, giving 1, then
        /// mask 0 is ORed in, so Flags becomes 1.
        /// </summary>
        public void SetFlag(int flagIndex, LatteFlagState flagState)
        {
            if ((flagIndex < 0) || (2 <= flagIndex))
            {
                throw new ModelException(CafeModelErrorCodes.IndexOutOfRange, flagIndex, MethodInfo.GetCurrentMethod().Name);
            }

            // Unspecified means "no change": Flags is left as it is.
            if (flagState == LatteFlagState.Unspecified)
            {
                return;
            }

            int flags = this.Flags;
            int mask = 1;
            mask <<= flagIndex;
            int buffer = flags & mask;
            // buffer is either 0 or the mask, so subtracting it clears exactly this bit and leaves
            // the other bit intact.
            flags -= buffer;

            // Converts the state back to a bit value by subtracting 1, the reverse of GetFlag's
            // +1.
            mask = ((int) flagState) - 1;
            mask <<= flagIndex;
            flags |= mask;

            this.Flags = flags;
        }
        /// <summary>
        /// Flag1 and Flag2 are derived views of bits 0 and 1 of Flags, served by the Flag cases in
        /// the switches below.
        /// </summary>
        public LatteFlagState Flag1 { get { return (LatteFlagState)this.GetPropertyValue(CalendarDayConstants.IdFlag1); } set { this.SetPropertyValue(CalendarDayConstants.IdFlag1, value); } }
        public LatteFlagState Flag2 { get { return (LatteFlagState)this.GetPropertyValue(CalendarDayConstants.IdFlag2); } set { this.SetPropertyValue(CalendarDayConstants.IdFlag2, value); } }


        ///////////////////////////////////////////////////////////////////////////////
        // Derived Properties

        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            // An id with no case below leaves the result null.
            object value = null;
            switch (property.Id)
            {
                case CalendarDayConstants.IdIsHoliday:
                    {
                        value = (this.DayKindInternal == TipDayKindInternal.Holiday);
                        break;
                    }
                case CalendarDayConstants.IdIsLeaveDay:
                    {
                        // Any non-empty LeaveTypeId counts as leave, including the "0" that the
                        // setters store when no leave type has been given.
                        value = (String.IsNullOrEmpty(this.LeaveTypeId) == false);
                        break;
                    }
                case CalendarDayConstants.IdHolidayDurationUnit:
                    {
                        // Off a holiday, Unspecified is reported whatever unit is stored. On a
                        // holiday with no stored unit, Percent is reported.
                        if (this.DayKindInternal == TipDayKindInternal.Holiday)
                        {
                            if (this.HolidayDurationUnitInternal == TipDayDurationUnit.Unspecified)
                            {
                                value = TipDayDurationUnit.Percent;
                            }
                            else
                            {
                                value = this.HolidayDurationUnitInternal;
                            }
                        }
                        else
                        {
                            value = TipDayDurationUnit.Unspecified;
                        }
                        break;
                    }
                case CalendarDayConstants.IdHolidayDuration:
                    {
                        if (this.DayKindInternal == TipDayKindInternal.Holiday)
                        {
                            if (this.HolidayDurationUnitInternal == TipDayDurationUnit.Unspecified)
                            {
                                // 100 is the full-day amount. It matches the threshold the setters
                                // use to choose Percent (up to 100) over Minutes.
                                value = 100;
                            }
                            else
                            {
                                value = this.HolidayDurationInternal;
                            }
                        }
                        else
                        {
                            // Off a holiday the duration reads as 0, even if
                            // HolidayDurationInternal still holds a value.
                            value = 0;
                        }
                        break;
                    }
                case CalendarDayConstants.IdLeaveDayDurationUnit:
                    {
                        // Leave mirrors the holiday rules, but the test is a non-empty LeaveTypeId
                        // instead of the day kind.
                        if (String.IsNullOrEmpty(this.LeaveTypeId) == false)
                        {
                            if (this.LeaveDayDurationUnitInternal == TipDayDurationUnit.Unspecified)
                            {
                                value = TipDayDurationUnit.Percent;
                            }
                            else
                            {
                                value = this.LeaveDayDurationUnitInternal;
                            }
                        }
                        else
                        {
                            value = TipDayDurationUnit.Unspecified;
                        }
                        break;
                    }
                case CalendarDayConstants.IdLeaveDayDuration:
                    {
                        if (String.IsNullOrEmpty(this.LeaveTypeId) == false)
                        {
                            if (this.LeaveDayDurationUnitInternal == TipDayDurationUnit.Unspecified)
                            {
                                // With leave but no stored unit, the full-day amount 100 is
                                // reported, matching the Percent default above.
                                value = 100;
                            }
                            else
                            {
                                value = this.LeaveDayDurationInternal;
                            }
                        }
                        else
                        {
                            value = 0;
                        }
                        break;
                    }
                case CalendarDayConstants.IdFlag1:
                    {
                        // Flag1 is bit 0 and Flag2 is bit 1 of Flags.
                        value = this.GetFlag(0);
                        break;
                    }
                case CalendarDayConstants.IdFlag2:
                    {
                        value = this.GetFlag(1);
                        break;
                    }
            }
            return value;
        }
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            // A write to an id with no case below is ignored.
            switch (property.Id)
            {
                case CalendarDayConstants.IdIsHoliday:
                    {
                        // Setting IsHoliday to true on a day without leave changes only the kind.
                        // Any stored unit or duration stays, and an Unspecified unit then reads as
                        // Percent and 100.
                        if ((bool)value == true)
                        {
                            this.DayKindInternal = TipDayKindInternal.Holiday;
                            // When leave already exists, the holiday starts as Percent with
                            // duration 0.
                            if (String.IsNullOrEmpty(this.LeaveTypeId) == false)
                            {
                                this.HolidayDurationUnitInternal = TipDayDurationUnit.Percent;
                                this.HolidayDurationInternal = 0;
                            }
                        }
                        else
                        {
                            // Clearing a holiday drops its duration and unit. The day falls back
                            // to WorkingDay when leave remains, otherwise to Unspecified.
                            this.HolidayDurationInternal = 0;
                            this.HolidayDurationUnitInternal = TipDayDurationUnit.Unspecified;
                            if (String.IsNullOrEmpty(this.LeaveTypeId))
                            { this.DayKindInternal = TipDayKindInternal.Unspecified; }
                            else
                            { this.DayKindInternal = TipDayKindInternal.WorkingDay; }
                        }
                        break;
                    }
                case CalendarDayConstants.IdIsLeaveDay:
                    {
                        if ((bool)value == true)
                        {
                            if (String.IsNullOrEmpty(this.LeaveTypeId))
                            {
                                // Storing "0" makes LeaveTypeId non-empty, so IsLeaveDay reads
                                // true from now on.
                                this.LeaveTypeId = "0";
                                // A holiday keeps its kind; on a holiday, the leave is stored as
                                // Percent with duration 0.
                                if (this.DayKindInternal != TipDayKindInternal.Holiday)
                                { this.DayKindInternal = TipDayKindInternal.WorkingDay; }
                                else
                                {
                                    this.LeaveDayDurationUnitInternal = TipDayDurationUnit.Percent;
                                    this.LeaveDayDurationInternal = 0;
                                }
                            }
                            else
                            {
                                // Leave already exists here. Only an Unspecified kind is promoted
                                // to WorkingDay; a Holiday kind stays.
                                if (this.DayKindInternal == TipDayKindInternal.Unspecified)
                                { this.DayKindInternal = TipDayKindInternal.WorkingDay; }
                            }
                        }
                        else
                        {
                            // Clearing leave resets the leave id, duration and unit together, so
                            // the derived leave getters report Unspecified and 0.
                            this.LeaveTypeId = null;
                            this.LeaveDayDurationInternal = 0;
                            this.LeaveDayDurationUnitInternal = TipDayDurationUnit.Unspecified;

                            // A holiday keeps its Holiday kind. Only a WorkingDay kind, which
                            // marked leave, goes back to Unspecified.
                            if (this.DayKindInternal == TipDayKindInternal.WorkingDay)
                            { this.DayKindInternal = TipDayKindInternal.Unspecified; }
                        }
                        break;
                    }
                // Any real unit turns the day into a holiday. Unspecified removes the holiday, and
                // the kind falls back the same way as when IsHoliday is cleared.
                case CalendarDayConstants.IdHolidayDurationUnit:
                    {
                        TipDayDurationUnit durationUnit = (TipDayDurationUnit)value;
                        if (durationUnit != TipDayDurationUnit.Unspecified)
                        {
                            this.DayKindInternal = TipDayKindInternal.Holiday;
                        }
                        else
                        {
                            this.HolidayDurationInternal = 0;
                            if (String.IsNullOrEmpty(this.LeaveTypeId))
                            { this.DayKindInternal = TipDayKindInternal.Unspecified; }
                            else
                            { this.DayKindInternal = TipDayKindInternal.WorkingDay; }
                        }
                        // The unit is stored last, after the kind has been adjusted, in both
                        // branches.
                        this.HolidayDurationUnitInternal = durationUnit;
                        break;
                    }
                case CalendarDayConstants.IdHolidayDuration:
                    {
                        // Zero removes the holiday, with the same kind fallback as above. Example
                        // on a day without leave: 240 with no stored unit gives kind Holiday, unit
                        // Minutes and duration 240.
                        Int32 duration = (Int32)value;
                        if (duration == 0)
                        {
                            this.HolidayDurationUnitInternal = TipDayDurationUnit.Unspecified;
                            if (String.IsNullOrEmpty(this.LeaveTypeId))
                            { this.DayKindInternal = TipDayKindInternal.Unspecified; }
                            else
                            { this.DayKindInternal = TipDayKindInternal.WorkingDay; }
                        }
                        else
                        {
                            this.DayKindInternal = TipDayKindInternal.Holiday;
                            // A unit already chosen is kept; otherwise it is inferred from the
                            // size. Example: 50 and 100 give Percent, 480 gives Minutes.
                            if (this.HolidayDurationUnitInternal == TipDayDurationUnit.Unspecified)
                            {
                                if (duration <= 100)
                                { this.HolidayDurationUnitInternal = TipDayDurationUnit.Percent; }
                                else
                                { this.HolidayDurationUnitInternal = TipDayDurationUnit.Minutes; }
                            }
                        }
                        // The duration is stored in both branches, so 0 also clears
                        // HolidayDurationInternal.
                        this.HolidayDurationInternal = duration;
                        break;
                    }
                case CalendarDayConstants.IdLeaveDayDurationUnit:
                    {
                        // Unlike IsLeaveDay, this case never changes DayKindInternal. A real unit
                        // only makes sure LeaveTypeId is non-empty.
                        TipDayDurationUnit durationUnit = (TipDayDurationUnit)value;
                        if (durationUnit != TipDayDurationUnit.Unspecified)
                        {
                            if (String.IsNullOrEmpty(this.LeaveTypeId))
                            { this.LeaveTypeId = "0"; }
                        }
                        else
                        {
                            // Unspecified removes the leave id and duration but leaves the kind
                            // unchanged, so a WorkingDay kind stays WorkingDay.
                            this.LeaveDayDurationInternal = 0;
                            this.LeaveTypeId = null;
                        }
                        this.LeaveDayDurationUnitInternal = durationUnit;
                        break;
                    }
                case CalendarDayConstants.IdLeaveDayDuration:
                    {
                        // DayKindInternal is not touched here either. Example: 600 with no stored
                        // unit gives Minutes and sets LeaveTypeId to "0" if it was empty.
                        Int32 duration = (Int32)value;
                        // A non-zero duration implies leave, with the unit inferred as for
                        // holidays (up to 100 Percent, above that Minutes). Zero removes the leave
                        // type and unit.
                        if (duration != 0)
                        {
                            if (String.IsNullOrEmpty(this.LeaveTypeId))
                            { this.LeaveTypeId = "0"; }
                            if (this.LeaveDayDurationUnitInternal == TipDayDurationUnit.Unspecified)
                            {
                                if (duration <= 100)
                                { this.LeaveDayDurationUnitInternal = TipDayDurationUnit.Percent; }
                                else
                                { this.LeaveDayDurationUnitInternal = TipDayDurationUnit.Minutes; }
                            }
                        }
                        else
                        {
                            this.LeaveDayDurationUnitInternal = TipDayDurationUnit.Unspecified;
                            this.LeaveTypeId = null;
                        }
                        // Stored last, so a write of zero also clears LeaveDayDurationInternal.
                        this.LeaveDayDurationInternal = duration;
                        break;
                    }
                case CalendarDayConstants.IdFlag1:
                    {
                        // The boxed value must be a LatteFlagState. The Flag2 case writes bit 1
                        // the same way.
                        this.SetFlag(0, (LatteFlagState) value);
                        break;
                    }
                case CalendarDayConstants.IdFlag2:
                    {
                        this.SetFlag(1, (LatteFlagState) value);
                        break;
                    }
            }
        }
    }
}
