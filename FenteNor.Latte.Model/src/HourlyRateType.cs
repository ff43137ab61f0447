using System;
using System.Linq;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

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
      AddPropertyType("95705D5F-BD49-4CB2-B2A6-A805E7ED02CB", "Rate", DataType.Decimal, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType("07B70DD2-67C1-42F6-98D7-BC0A426076BD", "CurrencySymbol", DataType.String, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      // Exceptions are stored as a list map of child items under each hourly rate, which is the
      // parent chain RateDisplayText walks to find CurrencySymbol.
      AddListMapModelItemPropertyType("4771ED1F-E53A-4ED6-9BB8-3C67E7AC8044", "HourlyRateExceptions", new HourlyRateExceptionType(), PersistenceMode.Owned, PersistenceMode.Owned, true, null);

      // Remove inherited properties that we don't want
      RemovePropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295");
    }
    #endregion
  }
  #endregion
}
