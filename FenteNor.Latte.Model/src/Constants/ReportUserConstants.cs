/*
 * Supplies Id and Name key pairs for a report user's name, data folder full name and UTC
 * modification date.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ReportUserConstants
   {
      public const string IdName = "5E4D8B07-6C73-4813-8D7C-3E433C899B74";
      public const string IdDataFolderFullName = "D3FFCC0C-3325-4FE6-9012-FC63E3D68A9B";
      public const string IdModificationDateUtc = "524F8DA0-E0FE-41DA-857B-468EB08958EE";

      public const string NameName = "Name";
      public const string NameDataFolderFullName = "DataFolderFullName";
      public const string NameModificationDateUtc = "ModificationDateUtc";
   }
}
