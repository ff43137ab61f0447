/*
 * Declares the hourly-rate item type: a Decimal rate, a string currency symbol and an owned list
 * of exceptions, with the inherited parent category id removed. An exception's RateDisplayText
 * reads CurrencySymbol from an IHourlyRate ancestor.
 */
using System;
using System.Linq;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  #region HourlyRateType class
  //-------------------------------------------------------------------------
  // HourlyRateType class
  //-------------------------------------------------------------------------

  public class HourlyRateType : CategoryType
  {
    #region Constructor
    public HourlyRateType()
      : base(typeof(HourlyRate), typeof(IHourlyRate))
    {
      AddPropertyType(HourlyRateConstants.IdRate, "Rate", DataType.Decimal, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType(HourlyRateConstants.IdCurrencySymbol, "CurrencySymbol", DataType.String, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      // Every HourlyRateType builds its own HourlyRateExceptionType for the list items, and both
      // persistence modes are Owned.
      AddListMapModelItemPropertyType(HourlyRateConstants.IdHourlyRateExceptions, "HourlyRateExceptions", new HourlyRateExceptionType(), PersistenceMode.Owned, PersistenceMode.Owned, true, null);

      // Remove inherited properties that we don't want
      RemovePropertyType(CategoryConstants.IdParentCategoryId);
    }
    #endregion
  }
  #endregion
}
