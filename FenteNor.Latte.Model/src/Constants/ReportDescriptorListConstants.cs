/*
 * Supplies keys for a report descriptor list: the descriptor collection, four version keys and a
 * UTC modification date, plus a minimum compatible version value.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ReportDescriptorListConstants
   {
      public const string IdReportDescriptors = "6246EAB2-BC04-4D82-99CC-5C88B154401F";

      public const string IdVersionNumber = "303DF114-DE20-4938-B11E-45388033D135";
      public const string IdProductCodeNumber = "62F7FD9E-157A-42EF-A3F8-8CCA7C9FF874";
      public const string IdProductCode = "2727FF03-AF93-4BA9-A0F7-3F61C67D086E";
      public const string IdMinimumCompatibleVersionNumber = "B8AAFE49-2FE5-470E-9276-4320BE0C5A9F";
      public const string IdModificationDateUtc = "665329FF-6901-45B1-8B10-E8D490F898D2";

      public const string NameReportDescriptors = "ReportDescriptors";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
      public const string NameMinimumCompatibleVersionNumber = "MinimumCompatibleVersionNumber";
      public const string NameModificationDateUtc = "ModificationDateUtc";

      
      /// <summary>
      /// This text equals the one in CategoryDictionaryConstants but is a separate constant, so
      /// each must be changed on its own. Version.Parse on it would give Major 5 and Minor 0.
      /// </summary>
      public const string ValueMinimumCompatibleVersionAsText = "5.0";
   }
}
