using System;
using System.Linq;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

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
    /// An exception to an hourly rate: a rate that applies when its conditions match, stored as
    /// model properties keyed by property type id, with display texts derived from them.
    /// </summary>
    public HourlyRateException(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
    }
    #endregion

    #region Public properties
    /// <summary>
    /// Derived and read-only; built in GetDerivedPropertyValue by joining the set conditions with
    /// ", " in a fixed order: days, times, public holidays, work type, flag 1, flag 2.
    /// </summary>
    public string ConditionsDisplayText
    {
      get
      {
        return (string)GetPropertyValue("916796A7-B51F-4FE4-952C-C1B8FDC1441A");
      }
    }

    public decimal Rate
    {
      get
      {
        return (decimal)GetPropertyValue("C775EEE2-FB84-42A8-8E93-82E7A8DCA147");
      }
      set
      {
        SetPropertyValue("C775EEE2-FB84-42A8-8E93-82E7A8DCA147", value, false);
      }
    }

    public string RateDisplayText
    {
      get
      {
        return (string)GetPropertyValue("435D008E-5F5E-46E9-B335-18E8CA69607D");
      }
    }

    public TipDayOfWeek StartDayOfWeek
    {
      get
      {
        return (TipDayOfWeek)GetPropertyValue("30416D85-921E-48EF-9872-1CF189A9BD56");
      }
      set
      {
        SetPropertyValue("30416D85-921E-48EF-9872-1CF189A9BD56", value, false);
      }
    }

    public TipDayOfWeek EndDayOfWeek
    {
      get
      {
        return (TipDayOfWeek)GetPropertyValue("85257D3C-4A53-4BE1-A707-E8BDAB756933");
      }
      set
      {
        SetPropertyValue("85257D3C-4A53-4BE1-A707-E8BDAB756933", value, false);
      }
    }

    public bool IsPublicHoliday
    {
      get
      {
        return (bool)GetPropertyValue("F5F63ED1-0C88-4D5F-BCFA-5EDB087BBB96");
      }
      set
      {
        SetPropertyValue("F5F63ED1-0C88-4D5F-BCFA-5EDB087BBB96", value, false);
      }
    }

    public TimeSpan StartTime
    {
      get
      {
        return (TimeSpan)GetPropertyValue("D8AC7FAF-5456-4F6F-A9A7-B2697939440B");
      }
      set
      {
        SetPropertyValue("D8AC7FAF-5456-4F6F-A9A7-B2697939440B", value, false);
      }
    }

    public string StartTimeDisplayText
    {
      get
      {
        return (string)GetPropertyValue("E15C8B40-7358-498D-870A-03117C031C5D");
      }
    }

    public TimeSpan EndTime
    {
      get
      {
        return (TimeSpan)GetPropertyValue("70649F2D-3685-4439-A50F-636805D5E1FF");
      }
      set
      {
        SetPropertyValue("70649F2D-3685-4439-A50F-636805D5E1FF", value, false);
      }
    }

    public string EndTimeDisplayText
    {
      get
      {
        return (string)GetPropertyValue("BD26FAB1-476A-41B3-AE42-A28487908830");
      }
    }

    public string WorkTypeId
    {
      get
      {
        return (string)GetPropertyValue("66D5912A-AEA7-49CC-A407-876CAD4038C3");
      }
      set
      {
        SetPropertyValue("66D5912A-AEA7-49CC-A407-876CAD4038C3", value, false);
      }
    }

    /// <summary>
    /// Derived from WorkTypeId; setting it stores only the id, and null clears the id.
    /// </summary>
    public IWorkType WorkType
    {
      get
      {
        return GetPropertyValue("0412879A-EE09-433C-9B08-33B05B5A8DAE") as IWorkType;
      }
      set
      {
        SetPropertyValue("0412879A-EE09-433C-9B08-33B05B5A8DAE", value, false);
      }
    }

    public string WorkTypeDisplayText
    {
      get
      {
        return (string)GetPropertyValue("9C695BFB-B377-464B-B166-03F2E052F652");
      }
    }

    /// <summary>
    /// Derived from two bits of ActivityFlags; setting it rewrites only those bits.
    /// </summary>
    public LatteFlagState ActivityFlag1
    {
      get
      {
        return (LatteFlagState)GetPropertyValue("10102CEC-D7D2-49DE-9C44-380AB14E9905");
      }
      set
      {
        SetPropertyValue("10102CEC-D7D2-49DE-9C44-380AB14E9905", value, false);
      }
    }

    public LatteFlagState ActivityFlag2
    {
      get
      {
        return (LatteFlagState)GetPropertyValue("0F4D8CCD-01C6-4135-B72F-F610C3A55C57");
      }
      set
      {
        SetPropertyValue("0F4D8CCD-01C6-4135-B72F-F610C3A55C57", value, false);
      }
    }
    #endregion

    #region Public properties - for back-compatibility, not supported
    /// <summary>
    /// These inherited members throw NotSupportedException on both get and set, so any generic code
    /// that reads them on this item fails.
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

    public override LatteItemKind ItemKind { get { return LatteItemKind.HourlyRateException; } }

    /// <summary>
    /// Only changes to stored properties are mapped to the display texts derived from them;
    /// ConditionsDisplayText gets no change event here.
    /// </summary>
    public override void NotifyPropertyChanged(IModelPropertyInternal property)
    {
      // Catch all property changes notified to the modelItem and raise the appropriate derived property
      // change events if need be. Call the base first so that the calculations have been executed before we 
      // raise any of these derived property changes.
      base.NotifyPropertyChanged(property);

      // A notification without a property type raises nothing extra.
      if (property != null && property.PropertyType != null)
      {
        switch (property.PropertyType.Id)
        {
          case "C775EEE2-FB84-42A8-8E93-82E7A8DCA147":
            FirePropertyChanged("RateDisplayText");
            break;
          case "D8AC7FAF-5456-4F6F-A9A7-B2697939440B":
            FirePropertyChanged("StartTimeDisplayText");
            break;
          case "70649F2D-3685-4439-A50F-636805D5E1FF":
            FirePropertyChanged("EndTimeDisplayText");
            break;
          case "66D5912A-AEA7-49CC-A407-876CAD4038C3":
            FirePropertyChanged("WorkTypeDisplayText");
            break;
          default:
            break;
        }
      }
    }

    #region Implementation of IModelItemInternal
    public override object GetDerivedPropertyValue(IModelProperty property)
    {
      object value = null;

      switch (property.Id)
      {
        case "916796A7-B51F-4FE4-952C-C1B8FDC1441A":
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;
            ILatteLocalizationProvider locProvider = latteModel.LocalizationProvider;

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

            // The time window shows only when both times are nonzero, so a window starting or
            // ending at midnight never appears in the conditions text.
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
            if (workType != null)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";
              conditionsDisplayText += workType.Name;
            }

            // Flags - show the value if it is set (if not set at all, show nothing)
            LatteFlagState ActivityFlag1 = this.GetActivityFlag(0);
            if (ActivityFlag1 != LatteFlagState.Unspecified)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";

              // The flag name comes from user preferences with a null default, so an unset name
              // or missing preferences leave the text starting with " = ".
              string flag1Name = (userPreferences != null) ? userPreferences.GetStringValue("Flags", "FlagNameDayView1", null) : null;
              conditionsDisplayText += flag1Name + " = " + ((LatteFlagState.False == ActivityFlag1) ? locProvider.NoText : locProvider.YesText);
            }

            LatteFlagState ActivityFlag2 = this.GetActivityFlag(1);
            if (ActivityFlag2 != LatteFlagState.Unspecified)
            {
              if (!string.IsNullOrEmpty(conditionsDisplayText)) conditionsDisplayText += ", ";

              string flag2Name = (userPreferences != null) ? userPreferences.GetStringValue("Flags", "FlagNameDayView2", null) : null;
              conditionsDisplayText += flag2Name + " = " + ((LatteFlagState.False == ActivityFlag2) ? locProvider.NoText : locProvider.YesText);
            }
            value = conditionsDisplayText;
            break;
          }

        case "435D008E-5F5E-46E9-B335-18E8CA69607D":
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;

            // Without user preferences the currency format is 0.
            CurrencyFormat currencyFormat = 0;
            if (userPreferences != null)
            {
              currencyFormat = userPreferences.CurrencyFormat;
            }

            string currencySymbol = null;
            // The currency symbol comes from the item four parents up when that item is an
            // IHourlyRate; if it is not reached, a null symbol is passed to the formatter.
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

        case "E15C8B40-7358-498D-870A-03117C031C5D":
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

            if (timeFormat.HasFlag(TimeFormat.TwelveHoursAmPm) && !timeFormat.HasFlag(TimeFormat.TwelveHours))
            {
              timeFormat |= TimeFormat.TwelveHours;
            }

            value = StartTime.ToDisplayText(timeFormat);
            break;
          }

        case "BD26FAB1-476A-41B3-AE42-A28487908830":
          {
            IModelItemTypeInternal typeAsObjectModel = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = typeAsObjectModel.Model as ILatteModel;
            IUserPreferences userPreferences = latteModel.UserPreferences;

            TimeFormat timeFormat = TimeFormat.OptionStandard;
            if (userPreferences != null)
            {
              timeFormat = userPreferences.TimeFormat;
            }

            if (timeFormat.HasFlag(TimeFormat.TwelveHoursAmPm) && !timeFormat.HasFlag(TimeFormat.TwelveHours))
            {
              timeFormat |= TimeFormat.TwelveHours;
            }

            value = EndTime.ToDisplayText(timeFormat);
            break;
          }

        case "0412879A-EE09-433C-9B08-33B05B5A8DAE":
          // The id property is created if missing (third argument true) and the referenced item is
          // resolved through the WorkTypeIdValueProperty registered for this id.
          IModelProperty workTypeIdProperty = GetProperty("66D5912A-AEA7-49CC-A407-876CAD4038C3", null, true) as ModelIdValueProperty;

          value = ((ModelIdValueProperty)workTypeIdProperty).ReferencedItem as IWorkType;

          break;

        case "9C695BFB-B377-464B-B166-03F2E052F652":
          string workTypeId = WorkTypeId;

          // An id that no longer resolves to a work type still shows the raw id instead of an
          // empty text.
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

        case "10102CEC-D7D2-49DE-9C44-380AB14E9905":
          value = GetActivityFlag(0);
          break;

        case "0F4D8CCD-01C6-4135-B72F-F610C3A55C57":
          value = GetActivityFlag(1);
          break;
      }
      return value;
    }

    public override void SetDerivedPropertyValue(IModelProperty property, object value)
    {
      switch (property.Id)
      {
        case "0412879A-EE09-433C-9B08-33B05B5A8DAE":
          IWorkType workType = value as IWorkType;

          WorkTypeId = workType != null ? workType.Id : null;
          break;

        case "10102CEC-D7D2-49DE-9C44-380AB14E9905":
          SetActivityFlag(0, (LatteFlagState)value);
          break;

        case "0F4D8CCD-01C6-4135-B72F-F610C3A55C57":
          SetActivityFlag(1, (LatteFlagState)value);
          break;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Index 0 or 1 picks one of two 2-bit fields in ActivityFlags; index 1 is bits 2-3. Example:
    /// ActivityFlags 0x0D (binary 1101) gives index 0 = 01 and index 1 = 11. Any other index throws
    /// ModelItemIndexOutOfRange.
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

        int mask = 0x03;
        mask <<= (activityFlagIndex * 2);

        int existingFlag = activityFlags & mask;
        existingFlag >>= (activityFlagIndex * 2);

        activityFlagState = (LatteFlagState)existingFlag;
      }
      else
      {
        throw new Cafe.Model.Exceptions.ModelException(Cafe.Model.Exceptions.CafeModelErrorCodes.IndexOutOfRange, new object[]{ activityFlagIndex, System.Reflection.MethodBase.GetCurrentMethod().Name });
      }

      return activityFlagState;
    }

    /// <summary>
    /// Clears the 2-bit field for the index, then ORs the new state into it, leaving the other
    /// field untouched. Example: 0x0D with index 0 set to 11 gives 0x0F.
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
        // Subtracting the masked bits clears exactly that field, since they are a subset of
        // activityFlags.
        activityFlags -= existingFlag;

        // The state is shifted without masking, so a state value above 3 would spill into higher
        // bits.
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
    /// Raw packed storage behind ActivityFlag1 and ActivityFlag2; read and write it only through
    /// GetActivityFlag and SetActivityFlag.
    /// </summary>
    protected int ActivityFlags
    {
      get
      {
        return (int)GetPropertyValue("CB25B05B-97A5-40E1-833B-16D45B78A596");
      }
      set
      {
        SetPropertyValue("CB25B05B-97A5-40E1-833B-16D45B78A596", value, false);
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
    /// Declares the stored and derived properties of an hourly rate exception; each id here must
    /// match the ids used in HourlyRateException.
    /// </summary>
    public HourlyRateExceptionType()
      : base(typeof(HourlyRateException), typeof(IHourlyRateException))
    {
      AddPropertyType("C775EEE2-FB84-42A8-8E93-82E7A8DCA147", "Rate", DataType.Decimal, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddEnumValuePropertyType("30416D85-921E-48EF-9872-1CF189A9BD56", "StartDayOfWeek", typeof(TipDayOfWeek), TipDayOfWeek.Unspecified, true);
      AddEnumValuePropertyType("85257D3C-4A53-4BE1-A707-E8BDAB756933", "EndDayOfWeek", typeof(TipDayOfWeek), TipDayOfWeek.Unspecified, true);
      AddPropertyType("D8AC7FAF-5456-4F6F-A9A7-B2697939440B", "StartTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType("70649F2D-3685-4439-A50F-636805D5E1FF", "EndTime", DataType.Duration, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType("F5F63ED1-0C88-4D5F-BCFA-5EDB087BBB96", "IsPublicHoliday", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      // The validator accepts only ids of work type categories.
      AddIdPropertyType("66D5912A-AEA7-49CC-A407-876CAD4038C3", "WorkTypeId", true, true, Accessibility.AllowFullAccess, typeof(WorkTypeIdValueProperty),
        new FenteNor.Latte.Model.Validation.ItemCategoryIdValidator(LatteItemKind.WorkType, true));
      AddPropertyType("CB25B05B-97A5-40E1-833B-16D45B78A596", "ActivityFlags", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddDerivedValuePropertyType("916796A7-B51F-4FE4-952C-C1B8FDC1441A", "ConditionsDisplayText", DataType.String, null);
      AddDerivedValuePropertyType("435D008E-5F5E-46E9-B335-18E8CA69607D", "RateDisplayText", DataType.String, null);
      AddDerivedValuePropertyType("E15C8B40-7358-498D-870A-03117C031C5D", "StartTimeDisplayText", DataType.String, null);
      AddDerivedValuePropertyType("BD26FAB1-476A-41B3-AE42-A28487908830", "EndTimeDisplayText", DataType.String, null);
      AddDerivedValuePropertyType("0412879A-EE09-433C-9B08-33B05B5A8DAE", "WorkType", DataType.ModelItem, null);
      AddDerivedValuePropertyType("9C695BFB-B377-464B-B166-03F2E052F652", "WorkTypeDisplayText", DataType.String, null);
      // The flag properties are derived, so they are never stored themselves; only ActivityFlags
      // is persisted.
      AddDerivedValuePropertyType("10102CEC-D7D2-49DE-9C44-380AB14E9905", "ActivityFlag1", DataType.Enum, null);
      AddDerivedValuePropertyType("0F4D8CCD-01C6-4135-B72F-F610C3A55C57", "ActivityFlag2", DataType.Enum, null);

      // Remove inherited properties that we don't want
      RemovePropertyType("A65B35C7-8196-4925-A912-DA7375BC4439");
      RemovePropertyType("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E");
      RemovePropertyType("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10");
      RemovePropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295");
      RemovePropertyType("F1ACC43E-121D-4C19-8880-78738ACD4667");

      Validator = new Validation.HourlyRateExceptionValidator();

    }
    #endregion
  }
  #endregion
}
