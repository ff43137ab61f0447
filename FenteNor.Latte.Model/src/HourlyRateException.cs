/*
 * Models a rate with conditions attached: a weekday range, a time range, a public-holiday flag, a
 * work type and two three-state activity flags. HourlyRateException keeps its stored values in the
 * model's property store, keyed by HourlyRateExceptionConstants ids, and builds the display texts
 * and the resolved work type on demand in GetDerivedPropertyValue. NotifyPropertyChanged turns
 * changes of stored values into change events for the texts derived from them. The two activity
 * flags share one stored integer, two bits each, packed by GetActivityFlag and SetActivityFlag.
 * HourlyRateExceptionType declares the stored and derived property types and drops inherited
 * category properties, whose accessors on the item throw.
 */
using System;
using System.Linq;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  #region HourlyRateException class
  //-------------------------------------------------------------------------
  // HourlyRateException class
  //-------------------------------------------------------------------------

  public class HourlyRateException : Category, IHourlyRateException
  {
    #region Constructor
    /// <summary>
    /// Both arguments pass straight to Category; which properties exist is decided by the item type
    /// passed in.
    /// </summary>
    public HourlyRateException(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
    }
    #endregion

    #region Public properties
    /// <summary>
    /// Read-only; the type registers this id as derived, and GetDerivedPropertyValue builds the
    /// text from the days, times, public-holiday flag, work type and activity flags.
    /// </summary>
    public string ConditionsDisplayText
    {
      get
      {
        return (string)GetPropertyValue(HourlyRateExceptionConstants.IdConditionsDisplayText);
      }
    }

    /// <summary>
    /// A change of this value is also reported by NotifyPropertyChanged as a change of
    /// RateDisplayText.
    /// </summary>
    public decimal Rate
    {
      get
      {
        return (decimal)GetPropertyValue(HourlyRateExceptionConstants.IdRate);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdRate, value, false);
      }
    }

    public string RateDisplayText
    {
      get
      {
        return (string)GetPropertyValue(HourlyRateExceptionConstants.IdRateDisplayText);
      }
    }

    /// <summary>
    /// Together with EndDayOfWeek forms a day range; the type registers both with
    /// TipDayOfWeek.Unspecified as the default.
    /// </summary>
    public TipDayOfWeek StartDayOfWeek
    {
      get
      {
        return (TipDayOfWeek)GetPropertyValue(HourlyRateExceptionConstants.IdStartDayOfWeek);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdStartDayOfWeek, value, false);
      }
    }

    public TipDayOfWeek EndDayOfWeek
    {
      get
      {
        return (TipDayOfWeek)GetPropertyValue(HourlyRateExceptionConstants.IdEndDayOfWeek);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdEndDayOfWeek, value, false);
      }
    }

    public bool IsPublicHoliday
    {
      get
      {
        return (bool)GetPropertyValue(HourlyRateExceptionConstants.IdIsPublicHoliday);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdIsPublicHoliday, value, false);
      }
    }

    /// <summary>
    /// Stored as a duration; a zero start or end time leaves the time part out of
    /// ConditionsDisplayText altogether.
    /// </summary>
    public TimeSpan StartTime
    {
      get
      {
        return (TimeSpan)GetPropertyValue(HourlyRateExceptionConstants.IdStartTime);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdStartTime, value, false);
      }
    }

    public string StartTimeDisplayText
    {
      get
      {
        return (string)GetPropertyValue(HourlyRateExceptionConstants.IdStartTimeDisplayText);
      }
    }

    public TimeSpan EndTime
    {
      get
      {
        return (TimeSpan)GetPropertyValue(HourlyRateExceptionConstants.IdEndTime);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdEndTime, value, false);
      }
    }

    public string EndTimeDisplayText
    {
      get
      {
        return (string)GetPropertyValue(HourlyRateExceptionConstants.IdEndTimeDisplayText);
      }
    }

    /// <summary>
    /// Holds only the id; WorkType resolves it, and WorkTypeDisplayText falls back to the raw id
    /// when it does not resolve.
    /// </summary>
    public string WorkTypeId
    {
      get
      {
        return (string)GetPropertyValue(HourlyRateExceptionConstants.IdWorkTypeId);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdWorkTypeId, value, false);
      }
    }

    /// <summary>
    /// Derived: reading resolves WorkTypeId to an item, writing stores only that item's id, and
    /// assigning null clears the id.
    /// </summary>
    public IWorkType WorkType
    {
      get
      {
        return GetPropertyValue(HourlyRateExceptionConstants.IdWorkType) as IWorkType;
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdWorkType, value, false);
      }
    }

    public string WorkTypeDisplayText
    {
      get
      {
        return (string)GetPropertyValue(HourlyRateExceptionConstants.IdWorkTypeDisplayText);
      }
    }

    /// <summary>
    /// Derived view of bits 0-1 of ActivityFlags (ActivityFlag2 uses bits 2-3); writing rewrites
    /// only that bit pair.
    /// </summary>
    public LatteFlagState ActivityFlag1
    {
      get
      {
        return (LatteFlagState)GetPropertyValue(HourlyRateExceptionConstants.IdActivityFlag1);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdActivityFlag1, value, false);
      }
    }

    public LatteFlagState ActivityFlag2
    {
      get
      {
        return (LatteFlagState)GetPropertyValue(HourlyRateExceptionConstants.IdActivityFlag2);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdActivityFlag2, value, false);
      }
    }
    #endregion

    #region Public properties - for back-compatibility, not supported
    /// <summary>
    /// These five inherited Category members throw on both get and set, and HourlyRateExceptionType
    /// removes exactly these five property types.
    /// </summary>
    public override IModelLocalizableString Names
    {
      get { throw new NotSupportedException("Property IHourlyRateException.Names not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property IHourlyRateException.Names not supported for backwards compatibility, reserved for future use"); }
    }

    public override string Name
    {
      get { throw new NotSupportedException("Property IHourlyRateException.Name not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property IHourlyRateException.Name not supported for backwards compatibility, reserved for future use"); }
    }

    public override bool IsVisible
    {
      get { throw new NotSupportedException("Property IHourlyRateException.IsVisible not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property IHourlyRateException.IsVisible not supported for backwards compatibility, reserved for future use"); }
    }

    public override string ParentCategoryId
    {
      get { throw new NotSupportedException("Property IHourlyRateException.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property IHourlyRateException.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
    }

    public override int UseCount
    {
      get { throw new NotSupportedException("Property IHourlyRateException.UseCount not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property IHourlyRateException.UseCount not supported for backwards compatibility, reserved for future use"); }
    }
    #endregion

    /// <summary>
    /// Fixed kind for every instance, whatever item type was passed to the constructor.
    /// </summary>
    public override LatteItemKind ItemKind { get { return LatteItemKind.HourlyRateException; } }

    /// <summary>
    /// Maps a change of a stored value to the display text derived from it: Rate, StartTime,
    /// EndTime and WorkTypeId each raise one named change, while other properties, such as the
    /// days, the holiday flag or the activity flags, raise nothing extra here.
    /// </summary>
    public override void NotifyPropertyChanged(IModelPropertyInternal property)
    {
      // Catch all property changes notified to the modelItem and raise the appropriate derived property
      // change events if need be. Call the base first so that the calculations have been executed before we 
      // raise any of these derived property changes.
      base.NotifyPropertyChanged(property);

      // With a null property or property type only the base notification happens.
      if (property != null && property.PropertyType != null)
      {
        switch (property.PropertyType.Id)
        {
          case HourlyRateExceptionConstants.IdRate:
            FirePropertyChanged("RateDisplayText");
            break;
          case HourlyRateExceptionConstants.IdStartTime:
            FirePropertyChanged("StartTimeDisplayText");
            break;
          case HourlyRateExceptionConstants.IdEndTime:
            FirePropertyChanged("EndTimeDisplayText");
            break;
          case HourlyRateExceptionConstants.IdWorkTypeId:
            FirePropertyChanged("WorkTypeDisplayText");
            break;
          default:
            break;
        }
      }
    }

    #region Implementation of IModelItemInternal
    /// <summary>
    /// Computes the values of properties the type registered as derived; an id with no case returns
    /// null. The text cases reach user preferences and the localization provider through the item
    /// type, so the item type must implement IModelItemTypeInternal and its model must be an
    /// ILatteModel, otherwise a member access on a null reference throws.
    /// </summary>
    public override object GetDerivedPropertyValue(IModelProperty property)
    {
      object value = null;

      switch (property.Id)
      {
        case HourlyRateExceptionConstants.IdConditionsDisplayText:
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;
            ILatteLocalizationProvider locProvider = latteModel.LocalizationProvider;

            // Parts are appended in a fixed order (days, times, public holidays, work type, flag
            // 1, flag 2), each preceded by ", " only when text already exists; with just a holiday
            // and a work type set the result is PublicHolidaysText, then ", ", then the work type
            // name.
            string conditionsDisplayText = "";

            // Day
            TipDayOfWeek startDayOfWeek = this.StartDayOfWeek;
            TipDayOfWeek endDayOfWeek = this.EndDayOfWeek;

            // Days show only when both ends lie in 0..6, so TipDayOfWeek.Unspecified or any other
            // out-of-range value drops the day part entirely; equal ends show one day name, not a
            // range.
            if (0 <= (int)startDayOfWeek && (int)startDayOfWeek <= 6 &&
                0 <= (int)endDayOfWeek && (int)endDayOfWeek <= 6)
            {
              if (startDayOfWeek != endDayOfWeek)
              {
                conditionsDisplayText = locProvider.GetWeekdayName(startDayOfWeek) + " - " + locProvider.GetWeekdayName(endDayOfWeek);
              }
              else
              {
                conditionsDisplayText = locProvider.GetWeekdayName(startDayOfWeek);
              }
            }

            // Time
            TimeSpan startTime = this.StartTime;
            TimeSpan endTime = this.EndTime;

            // Both times must be non-zero, so 08:00 to 00:00 shows no time part because the end is
            // zero.
            if (startTime != TimeSpan.Zero && endTime != TimeSpan.Zero)
            {
              // Without user preferences the standard time format is used.
              TimeFormat timeFormat = (userPreferences != null) ? userPreferences.TimeFormat : TimeFormat.OptionStandard;
              // The AM/PM flag is replaced by the plain 12-hour one here, while the start and end
              // time texts below add the 12-hour flag and keep the AM/PM one.
              if (timeFormat.HasFlag(TimeFormat.TwelveHoursAmPm))
              {
                timeFormat &= ~TimeFormat.TwelveHoursAmPm;
                timeFormat |= TimeFormat.TwelveHours;
              }

              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";
              string startTimeDisplayText = startTime.ToDisplayText(timeFormat);
              string endTimeDisplayText = endTime.ToDisplayText(timeFormat);
              conditionsDisplayText += (startTimeDisplayText + " - " + endTimeDisplayText);
            }

            // Public holidays
            if (IsPublicHoliday)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";
              conditionsDisplayText += locProvider.PublicHolidaysText;
            }

            // Work type
            IWorkType workType = this.WorkType;
            // Only a resolved work type adds its name here; an id that matches nothing adds
            // nothing, whereas WorkTypeDisplayText shows the raw id.
            if (workType != null)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";
              conditionsDisplayText += workType.Name;
            }

            // Flags - show the value if it is set (if not set at all, show nothing)
            LatteFlagState ActivityFlag1 = this.GetActivityFlag(0);
            // Unspecified hides the flag; False shows NoText and any other value shows YesText.
            if (ActivityFlag1 != LatteFlagState.Unspecified)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";

              // The flag name comes from user preferences with a null default, so an unset name
              // or missing preferences leave the text starting with " = ".
              string flag1Name = (userPreferences != null) ? userPreferences.GetStringValue(WellKnownUserPreferencesSectionIds.Flags, WellKnownUserPreferencesEntryIds.ActivityFlag1Name, null) : null;
              conditionsDisplayText += flag1Name + " = " + ((LatteFlagState.False == ActivityFlag1) ? locProvider.NoText : locProvider.YesText);
            }

            LatteFlagState ActivityFlag2 = this.GetActivityFlag(1);
            if (ActivityFlag2 != LatteFlagState.Unspecified)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";

              string flag2Name = (userPreferences != null) ? userPreferences.GetStringValue(WellKnownUserPreferencesSectionIds.Flags, WellKnownUserPreferencesEntryIds.ActivityFlag2Name, null) : null;
              conditionsDisplayText += flag2Name + " = " + ((LatteFlagState.False == ActivityFlag2) ? locProvider.NoText : locProvider.YesText);
            }
            value = conditionsDisplayText;
            break;
          }

        // Formats Rate with the user's currency format, or format value 0 without preferences, and
        // the currency symbol of an IHourlyRate four parent levels up.
        case HourlyRateExceptionConstants.IdRateDisplayText:
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;

            CurrencyFormat currencyFormat = 0;
            if (userPreferences != null)
            {
              currencyFormat = userPreferences.CurrencyFormat;
            }

            string currencySymbol = null;
            // The first three ancestors are checked for null before the fourth is read; if the
            // fourth is null or not an IHourlyRate, the symbol stays null and ToDisplayText
            // receives null.
            if (this.ParentObject != null && this.ParentObject.ParentObject != null && this.ParentObject.ParentObject.ParentObject != null)
            {
              IHourlyRate hourlyRate = this.ParentObject.ParentObject.ParentObject.ParentObject as IHourlyRate;
              if (hourlyRate != null)
              {
                currencySymbol = hourlyRate.CurrencySymbol;
              }
            }

            value = this.Rate.ToDisplayText(currencyFormat, currencySymbol);
            break;
          }

        case HourlyRateExceptionConstants.IdStartTimeDisplayText:
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;

            // OptionStandard is used only when there are no user preferences.
            TimeFormat timeFormat = TimeFormat.OptionStandard;
            if (userPreferences != null)
            {
              timeFormat = userPreferences.TimeFormat;
            }

            // Adds the plain 12-hour flag beside the AM/PM one instead of replacing it as the
            // conditions text does; a format with neither flag passes through unchanged.
            if (timeFormat.HasFlag(TimeFormat.TwelveHoursAmPm) && !timeFormat.HasFlag(TimeFormat.TwelveHours))
            {
              timeFormat |= TimeFormat.TwelveHours;
            }

            value = StartTime.ToDisplayText(timeFormat);
            break;
          }

        case HourlyRateExceptionConstants.IdEndTimeDisplayText:
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;

            TimeFormat timeFormat = TimeFormat.OptionStandard;
            if (userPreferences != null)
            {
              timeFormat = userPreferences.TimeFormat;
            }

            // Same adjustment as for StartTimeDisplayText, so both ends always show in the same
            // format.
            if (timeFormat.HasFlag(TimeFormat.TwelveHoursAmPm) && !timeFormat.HasFlag(TimeFormat.TwelveHours))
            {
              timeFormat |= TimeFormat.TwelveHours;
            }

            value = EndTime.ToDisplayText(timeFormat);
            break;
          }

        // The lookup is done by ReferencedItem of the id property, which the type registers with
        // the WorkTypeIdValueProperty class; the as cast yields null rather than throwing when the
        // referenced item is not an IWorkType.
        case HourlyRateExceptionConstants.IdWorkType:
          IModelProperty workTypeIdProperty = GetProperty(HourlyRateExceptionConstants.IdWorkTypeId, null, true) as ModelIdValueProperty;

          value = ((ModelIdValueProperty)workTypeIdProperty).ReferencedItem as IWorkType;

          break;

        // A null or empty id gives an empty string; otherwise the resolved name, or the raw id
        // when no work type matches it.
        case HourlyRateExceptionConstants.IdWorkTypeDisplayText:
          string workTypeId = WorkTypeId;

          if (!string.IsNullOrEmpty(workTypeId))
          {
            IWorkType workType = WorkType;
            value = workType != null ? workType.Name : workTypeId;
          }
          else
          {
            value = "";
          }
          break;

        // Neither flag is stored on its own; both are unpacked from ActivityFlags.
        case HourlyRateExceptionConstants.IdActivityFlag1:
          value = GetActivityFlag(0);
          break;

        case HourlyRateExceptionConstants.IdActivityFlag2:
          value = GetActivityFlag(1);
          break;
      }
      return value;
    }

    /// <summary>
    /// Writes to derived properties go back to stored values: WorkType to its id, each flag into
    /// its bits of ActivityFlags; other ids are ignored. A null flag value throws on the unboxing
    /// cast.
    /// </summary>
    public override void SetDerivedPropertyValue(IModelProperty property, object value)
    {
      switch (property.Id)
      {
        case HourlyRateExceptionConstants.IdWorkType:
          IWorkType workType = value as IWorkType;

          // A value that is not an IWorkType clears the id just as null does.
          WorkTypeId = workType != null ? workType.Id : null;
          break;

        case HourlyRateExceptionConstants.IdActivityFlag1:
          SetActivityFlag(0, (LatteFlagState)value);
          break;

        case HourlyRateExceptionConstants.IdActivityFlag2:
          SetActivityFlag(1, (LatteFlagState)value);
          break;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Index 0 or 1 selects bits 0-1 or 2-3 of ActivityFlags, and any other index throws
    /// ModelException with IndexOutOfRange, the index and the method name. For example, with
    /// ActivityFlags 13 (binary 1101), index 0 gives 13 &amp; 0x3 = 1 and index 1 gives (13 &amp;
    /// 0xC) &gt;&gt; 2 = 3.
    /// </summary>
    public LatteFlagState GetActivityFlag(int activityFlagIndex)
    {
      LatteFlagState activityFlagState = LatteFlagState.Unspecified;

      if (0 <= activityFlagIndex && activityFlagIndex < 2)
      {
        // Get the flags saved in the database
        // Get the state of the flag
        // 2-bits per value - this is chosen to allow for:
        // 10 00 => null/not-set
        // 10 01 => false/no
        // 10 10 => reserved
        // 10 11 => true/yes
        int activityFlags = ActivityFlags;

        // Shifting by twice the index moves the mask onto the flag's bit pair: 0x3 for index 0,
        // 0xC for index 1.
        int mask = 0x03;
        mask <<= (activityFlagIndex * 2);

        int existingFlag = activityFlags & mask;
        existingFlag >>= (activityFlagIndex * 2);

        // The two-bit number is cast straight to LatteFlagState, so the enum's numeric values must
        // match the stored bit patterns.
        activityFlagState = (LatteFlagState)existingFlag;
      }
      else
      {
        throw new Cafe.Model.Exceptions.ModelException(Cafe.Model.Exceptions.CafeModelErrorCodes.IndexOutOfRange, new object[]{ activityFlagIndex, System.Reflection.MethodBase.GetCurrentMethod().Name });
      }

      return activityFlagState;
    }

    /// <summary>
    /// Rewrites one flag's bit pair and stores the whole integer again, leaving the other flag's
    /// bits as they were; same index range and exception as GetActivityFlag.
    /// </summary>
    public void SetActivityFlag(int activityFlagIndex, LatteFlagState activityFlagState)
    {
      if (0 <= activityFlagIndex && activityFlagIndex < 2)
      {
        // Get the flags saved in the database
        // Update the state of the flag
        // 2-bits per value - this is chosen to allow for:
        // 10 00 => null/not-set
        // 10 01 => false/no
        // 10 10 => reserved
        // 10 11 => true/yes
        int activityFlags = ActivityFlags;

        int mask = 0x03;
        mask <<= (activityFlagIndex * 2);

        int existingFlag = activityFlags & mask;
        // Subtracting the masked bits clears them because every one of them is set in
        // activityFlags; for example, 13 with mask 0x3 loses 1 and becomes 12.
        activityFlags -= existingFlag;

        // The state's numeric value is shifted into place and ORed in; writing state value 3 at
        // index 0 into 12 gives 15.
        mask = (int)activityFlagState;
        mask <<= (activityFlagIndex * 2);
        activityFlags |= mask;

        ActivityFlags = activityFlags;
      }
      else
      {
        throw new Cafe.Model.Exceptions.ModelException(Cafe.Model.Exceptions.CafeModelErrorCodes.IndexOutOfRange, new object[]{ activityFlagIndex, System.Reflection.MethodBase.GetCurrentMethod().Name });
      }
    }
    #endregion

    #region Protected properties
    /// <summary>
    /// Single stored integer behind both activity flags; outside the class hierarchy it is reached
    /// only through GetActivityFlag and SetActivityFlag.
    /// </summary>
    protected int ActivityFlags
    {
      get
      {
        return (int)GetPropertyValue(HourlyRateExceptionConstants.IdActivityFlags);
      }
      set
      {
        SetPropertyValue(HourlyRateExceptionConstants.IdActivityFlags, value, false);
      }
    }
    #endregion
  }
  #endregion

  #region HourlyRateExceptionType class
  //-------------------------------------------------------------------------
  // HourlyRateExceptionType class
  //-------------------------------------------------------------------------

  public class HourlyRateExceptionType : CategoryType
  {
    #region Constructor
    /// <summary>
    /// Declares the stored properties with their data types, then the derived ones that
    /// HourlyRateException.GetDerivedPropertyValue answers, then removes inherited category
    /// properties and sets the validator.
    /// </summary>
    public HourlyRateExceptionType()
      : base(typeof(HourlyRateException), typeof(IHourlyRateException))
    {
      AddPropertyType(HourlyRateExceptionConstants.IdRate, "Rate", DataType.Decimal, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      // Both day ends default to TipDayOfWeek.Unspecified, which keeps the day part out of
      // ConditionsDisplayText until both ends hold a value from 0 to 6.
      AddEnumValuePropertyType(HourlyRateExceptionConstants.IdStartDayOfWeek, "StartDayOfWeek", typeof(TipDayOfWeek), TipDayOfWeek.Unspecified, true);
      AddEnumValuePropertyType(HourlyRateExceptionConstants.IdEndDayOfWeek, "EndDayOfWeek", typeof(TipDayOfWeek), TipDayOfWeek.Unspecified, true);
      AddPropertyType(HourlyRateExceptionConstants.IdStartTime, "StartTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType(HourlyRateExceptionConstants.IdEndTime, "EndTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType(HourlyRateExceptionConstants.IdIsPublicHoliday, "IsPublicHoliday", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      // The id property's value object is a WorkTypeIdValueProperty, whose ReferencedItem the
      // WorkType derived property reads, and its validator is tied to the WorkType item kind.
      AddIdPropertyType(HourlyRateExceptionConstants.IdWorkTypeId, "WorkTypeId", true, true, Accessibility.AllowFullAccess, typeof(WorkTypeIdValueProperty),
        new FenteNor.Latte.Model.Validation.ItemCategoryIdValidator(LatteItemKind.WorkType, true));
      // One integer holds both activity flags; ActivityFlag1 and ActivityFlag2 below are derived
      // views of it.
      AddPropertyType(HourlyRateExceptionConstants.IdActivityFlags, "ActivityFlags", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdConditionsDisplayText, "ConditionsDisplayText", DataType.String, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdRateDisplayText, "RateDisplayText", DataType.String, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdStartTimeDisplayText, "StartTimeDisplayText", DataType.String, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdEndTimeDisplayText, "EndTimeDisplayText", DataType.String, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdWorkType, "WorkType", DataType.ModelItem, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdWorkTypeDisplayText, "WorkTypeDisplayText", DataType.String, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdActivityFlag1, "ActivityFlag1", DataType.Enum, null);
      AddDerivedValuePropertyType(HourlyRateExceptionConstants.IdActivityFlag2, "ActivityFlag2", DataType.Enum, null);

      // Remove inherited properties that we don't want
      RemovePropertyType(CategoryConstants.IdName);
      RemovePropertyType(CategoryConstants.IdNames);
      RemovePropertyType(CategoryConstants.IdIsVisible);
      RemovePropertyType(CategoryConstants.IdParentCategoryId);
      RemovePropertyType(CategoryConstants.IdUseCount);

      Validator = new Validation.HourlyRateExceptionValidator();

    }
    #endregion
  }
  #endregion
}
