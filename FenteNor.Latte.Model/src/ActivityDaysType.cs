/*
 * Declares that an activity-days container holds its days under one sub-item property, and builds
 * each day's property id from its date as a relative path of zero-padded year, month and day
 * segments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  public class ActivityDaysType : SimpleContainerModelItemType
  {
    public ActivityDaysType()
      : base(typeof(ActivityDays), typeof(IActivityDays))
    {
      AddModelItemPropertyType(ActivityDaysConstants.IdDay, "Day", new ActivityDayType(), true, false);
      SimpleSubModelItemPropertyTypeId = ActivityDaysConstants.IdDay;
    }

    public override string CreateSimpleSubModelItemPropertyId(IList<object> idValues)
    {
      string id = "";
      // Any other input (null, several values, or a non-DateTime value) gives an empty id.
      // Path.Combine uses the platform's directory separator, so year 7, month 3, day 9 gives
      // "0007/03/09" or "0007\03\09" depending on the system.
      if (idValues != null && 1 == idValues.Count && idValues[0] is DateTime)
      {
        DateTime date = (DateTime)idValues[0];
        int year = date.Year;
        id = Path.Combine(year.ToString("0000"), date.Month.ToString("00"), date.Day.ToString("00"));
      }
      return id;
    }

    public string CreateSimpleSubModelItemPropertyId(DateTime date)
    {
      List<object> idValues = new List<object>();
      idValues.Add(date);
      return CreateSimpleSubModelItemPropertyId(idValues);
    }
  }
}
