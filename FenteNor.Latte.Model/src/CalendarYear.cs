using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using System.Reflection;
using FenteNor.Cafe.Platform;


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
        return (int)GetPropertyValue( "DBB78DA4-8F8C-46E8-9981-DD66CEBBA6AF");
      }
    }

    public IListMapModelItem<ICalendarDay> CalendarYearDays
    {
      get
      {
        return GetPropertyValue("19283A3F-5E5E-46C3-B910-7EB30C555C08") as IListMapModelItem<ICalendarDay>;
      }
    }
    public ICalendarDay CreateCalendarDay(DateTime date)
    {
      CalendarDay newDay = CreateItem("19283A3F-5E5E-46C3-B910-7EB30C555C08") as CalendarDay;

      // For a date of 1 February, DayOfYear is 32.
      newDay.Id = CafeConvert.ToValue(date, DataType.Date, DataType.String) as string;
      newDay.DayOfYear = date.DayOfYear;
      return newDay;
    }
  
    public IModelVersionNumber VersionNumber
    {
      get
      {
        return GetPropertyValue("5A0D92F6-3A9E-406D-A704-6A26CAE41DEA") as IModelVersionNumber;
      }

      set
      {
        SetPropertyValue("5A0D92F6-3A9E-406D-A704-6A26CAE41DEA", value);
      }
    }

    public int ProductCodeNumber
    {
      get
      {
        return (int)GetPropertyValue("BA3A9399-2119-424E-96FA-6F39BE4FF7B6");
      }

      set
      {
        SetPropertyValue("BA3A9399-2119-424E-96FA-6F39BE4FF7B6", value);
      }
    }

    public TipProductCode ProductCode
    {
      get
      {
        return (TipProductCode)GetPropertyValue("D789498D-B0C4-4492-94C8-C89E5F69734D");
      }

      set
      {
        SetPropertyValue("D789498D-B0C4-4492-94C8-C89E5F69734D", value);
      }
    }

    public IModelVersionNumber MinimumCompatibleVersionNumber
    {
      get
      {
        return GetPropertyValue("3BF21D78-1199-4CA1-84AB-D12C9E11ABDA") as IModelVersionNumber;
      }

      set
      {
        SetPropertyValue("3BF21D78-1199-4CA1-84AB-D12C9E11ABDA", value);
      }
    }

    /// <summary>
    /// Stamps the running assembly version only when this year is being committed and its version
    /// number was not changed by the caller. A version set explicitly is kept. With no platform
    /// provider, no stamp is written.
    /// </summary>
    public override void PreprocessCommit()
    {
      base.PreprocessCommit();

      if (MarkedForCommit)
      {
        IModelPropertyInternal versionNumberProperty = GetProperty("5A0D92F6-3A9E-406D-A704-6A26CAE41DEA") as IModelPropertyInternal;

        if (!versionNumberProperty.ModifiedRecursive)
        {
          IModelInternal model = (ItemType as IModelItemTypeInternal).Model as  IModelInternal;
          IPlatformProvider p = model.PlatformProvider;
          if (p != null)
          {
            IModelVersionNumber number = versionNumberProperty.Value as IModelVersionNumber;

            // Fills the existing version object in place. The property is then flagged so the
            // stamp is saved.
            p.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.Version, number);
            versionNumberProperty.MarkedForCommit = true;
          }
        }
      }

      // An unloaded day list is never counted as empty, so a year whose days were not read is not
      // removed.
      IModelPropertyInternal calendarYearDaysProperty = GetProperty("19283A3F-5E5E-46C3-B910-7EB30C555C08") as IModelPropertyInternal;

      if (calendarYearDaysProperty != null && calendarYearDaysProperty.Loaded)
      {
        IListMapModelItem<ICalendarDay> cyd = calendarYearDaysProperty.ValueInternal as IListMapModelItem<ICalendarDay>;

        if (cyd.Count == 0)
        {
          // The year is removed through the collection two levels up, so a year left with no days
          // is dropped on commit.
          ICalendarDays days = ParentObject.ParentObject as ICalendarDays;

          days.RemoveCalendarYear(this);
        }
      }
    }


    public override object GetDerivedPropertyValue(IModelProperty property)
    {
      object returnValue=null;

      // The product code is derived from the stored number. Enum.ToObject also accepts numbers
      // with no named member.
      if (property.Id == "D789498D-B0C4-4492-94C8-C89E5F69734D")//Product code
      {
        returnValue = Enum.ToObject(typeof( TipProductCode), ProductCodeNumber);
      }

      return returnValue;
    }

    public override void SetDerivedPropertyValue(IModelProperty property, object value)
    {
      if (property.Id == "D789498D-B0C4-4492-94C8-C89E5F69734D")//ProductCode
      {
        ProductCodeNumber = Convert.ToInt32(value);
      }
    }

   
  }
}
