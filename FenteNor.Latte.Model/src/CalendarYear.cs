/*
 * Represents one calendar year as a model item whose properties are read and written through the
 * base class's property store, keyed by ids from CalendarYearConstants. New calendar days are
 * created through the year's day list and named after their date. ProductCode is a derived
 * property: the derived-value overrides map it onto the stored integer ProductCodeNumber. Before
 * commit, an unmodified version number is filled in from the executing assembly. A year whose
 * loaded day list is empty removes itself from its container.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using System.Reflection;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;


namespace FenteNor.Latte.Model
{
  public class CalendarYear : ModelItem, ICalendarYear
  {
    public CalendarYear( IModelProperty parentProperty,IModelItemType itemType) : base(  parentProperty,  itemType)
    {
    }


    public int Year
    {
      get
      {
        return (int)GetPropertyValue( CalendarYearConstants.IdYear);
      }
    }

    public IListMapModelItem<ICalendarDay> CalendarYearDays
    {
      get
      {
        return GetPropertyValue(CalendarYearConstants.IdCalendarYearDays) as IListMapModelItem<ICalendarDay>;
      }
    }
    public ICalendarDay CreateCalendarDay(DateTime date)
    {
      // The day is created through the days property, with its Id set to the date converted to a
      // string and DayOfYear taken from the date; for example, 1 February gives 32.
      CalendarDay newDay = CreateItem(CalendarYearConstants.IdCalendarYearDays) as CalendarDay;

      newDay.Id = CafeConvert.ToValue(date, DataType.Date, DataType.String) as string;
      newDay.DayOfYear = date.DayOfYear;
      return newDay;
    }
  
    public IModelVersionNumber VersionNumber
    {
      get
      {
        return GetPropertyValue(CalendarYearConstants.IdVersionNumber) as IModelVersionNumber;
      }

      set
      {
        SetPropertyValue(CalendarYearConstants.IdVersionNumber, value);
      }
    }

    public int ProductCodeNumber
    {
      get
      {
        return (int)GetPropertyValue(CalendarYearConstants.IdProductCodeNumber);
      }

      set
      {
        SetPropertyValue(CalendarYearConstants.IdProductCodeNumber, value);
      }
    }

    public TipProductCode ProductCode
    {
      get
      {
        return (TipProductCode)GetPropertyValue(CalendarYearConstants.IdProductCode);
      }

      set
      {
        SetPropertyValue(CalendarYearConstants.IdProductCode, value);
      }
    }

    public IModelVersionNumber MinimumCompatibleVersionNumber
    {
      get
      {
        return GetPropertyValue(CalendarYearConstants.IdMinimumCompatibleVersionNumber) as IModelVersionNumber;
      }

      set
      {
        SetPropertyValue(CalendarYearConstants.IdMinimumCompatibleVersionNumber, value);
      }
    }

    public override void PreprocessCommit()
    {
      base.PreprocessCommit();

      // The version is stamped only when the year is marked for commit and its version property
      // has no changes of its own, so a version that was set explicitly is kept.
      if (MarkedForCommit)
      {
        IModelPropertyInternal versionNumberProperty = GetProperty(CalendarYearConstants.IdVersionNumber) as IModelPropertyInternal;

        if (!versionNumberProperty.ModifiedRecursive)
        {
          IModelInternal model = (ItemType as IModelItemTypeInternal).Model as  IModelInternal;
          IPlatformProvider p = model.PlatformProvider;
          if (p != null)
          {
            IModelVersionNumber number = versionNumberProperty.Value as IModelVersionNumber;

            // The version is read into the existing number object, and the property is then marked
            // so that the stamped value is committed.
            p.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.Version, number);
            versionNumberProperty.MarkedForCommit = true;
          }
        }
      }

      IModelPropertyInternal calendarYearDaysProperty = GetProperty(CalendarYearConstants.IdCalendarYearDays) as IModelPropertyInternal;

      // Only a loaded day list is checked, so a year whose days were never loaded is not removed.
      if (calendarYearDaysProperty != null && calendarYearDaysProperty.Loaded)
      {
        IListMapModelItem<ICalendarDay> calendarDays = calendarYearDaysProperty.ValueInternal as IListMapModelItem<ICalendarDay>;

        if (calendarDays.Count == 0)
        {
          // The year's parent's parent is expected to be the calendar-days container.
          ICalendarDays days = ParentObject.ParentObject as ICalendarDays;

          days.RemoveCalendarYear(this);
        }
      }
    }


    public override object GetDerivedPropertyValue(IModelProperty property)
    {
      object returnValue=null;

      if (property.Id == CalendarYearConstants.IdProductCode)//Product code
      {
        // Enum.ToObject converts the stored integer even when no named member matches it.
        returnValue = Enum.ToObject(typeof( TipProductCode), ProductCodeNumber);
      }

      // Any other property id yields null.
      return returnValue;
    }

    public override void SetDerivedPropertyValue(IModelProperty property, object value)
    {
      if (property.Id == CalendarYearConstants.IdProductCode)//ProductCode
      {
        // Convert.ToInt32 stores the enum as its numeric value.
        ProductCodeNumber = Convert.ToInt32(value);
      }
    }

   
  }
}
