/*
 * Serves as the container of activity days: it finds or creates a day from a single DateTime id
 * value, removes or unloads days through the base simple-container operations, converts between
 * dates and zero-padded year-month-day strings, and asks the item type's serializer for the first
 * and last stored day dates.
 */
using System;
using System.Collections.Generic;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model
{
  public class ActivityDays : SimpleContainerModelItem, IActivityDays
  {
    public ActivityDays(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
    }

    public IActivityDay CreateOrGetActivityDay(DateTime date, bool createIfNull = false)
    {
      // The id list holds only the date, which is the one shape that
      // ActivityDaysType.CreateSimpleSubModelItemPropertyId turns into a property id.
      IList<object> idValues = new List<object>();
      idValues.Add(date);
      IActivityDay activityDay = CreateOrGetSimpleSubModelItem(idValues, createIfNull) as IActivityDay;
      return activityDay;
    }

    public IActivityDay CreateOrGetActivityDay(string id, bool createIfNull = false)
    {
      // The string is parsed with CafeConvert as an XML string into a DateTime and then handled
      // like a date lookup.
      DateTime date = (DateTime)CafeConvert.ToTechnicalDataType(id, TechnicalDataType.XmlString, TechnicalDataType.Object, DataType.DateTime, DataType.DateTime);
      return CreateOrGetActivityDay(date, createIfNull);
    }

    public void RemoveActivityDay(IActivityDay activityDay)
    {
      RemoveSimpleSubModelItem(activityDay);
    }

    public bool UnloadActivityDay(IActivityDay activityDay)
    {
      return UnloadSimpleSubModelItem(activityDay);
    }

    public string ConvertDateToActivityDayId(DateTime date)
    {
      // Year, month and day are zero-padded to four, two and two digits, so year 7, month 3, day 9
      // gives "0007-03-09".
      return date.Year.ToString("0000") + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00");
    }

    public DateTime ConvertActivityDayIdToDate(string activityDayId)
    {
      // Any input that does not split into exactly three parts yields DateTime.MinValue.
      // Non-numeric parts make Convert.ToInt32 throw, and an impossible day makes the DateTime
      // constructor throw.
      DateTime result = DateTime.MinValue;
      string[] parts = activityDayId.Split('-');
      if (3 == parts.Length)
      {
        int year = Convert.ToInt32(parts[0]);
        int month = Convert.ToInt32(parts[1]);
        int day = Convert.ToInt32(parts[2]);
        result = new DateTime(year, month, day);
      }
      return result;
    }

    public DateTime DateOfFirstActivityDay
    {
      get
      {
        // The first and last dates come from the serializer, so they can cover days that are not
        // loaded; the item type's serializer must implement IActivityDaysSerializer.
        IActivityDaysSerializer serializer = ItemType.ItemSerializer as IActivityDaysSerializer;
        return serializer.GetDateOfFirstActivityDay(this);
      }
    }

    public DateTime DateOfLastActivityDay
    {
      get
      {
        IActivityDaysSerializer serializer = ItemType.ItemSerializer as IActivityDaysSerializer;
        return serializer.GetDateOfLastActivityDay(this);
      }
    }
  }
}
