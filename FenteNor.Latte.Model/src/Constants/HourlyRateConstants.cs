/*
 * Supplies Id and Name key pairs for an hourly rate's amount, currency symbol and its collection
 * of exceptions.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class HourlyRateConstants
   {
      public const string IdRate = "95705D5F-BD49-4CB2-B2A6-A805E7ED02CB";
      public const string IdCurrencySymbol = "07B70DD2-67C1-42F6-98D7-BC0A426076BD";
      public const string IdHourlyRateExceptions = "4771ED1F-E53A-4ED6-9BB8-3C67E7AC8044";

      public const string NameRate = "Rate";
      public const string NameCurrencySymbol = "CurrencySymbol";
      public const string NameHourlyRateExceptions = "HourlyRateExceptions";
   }
}
