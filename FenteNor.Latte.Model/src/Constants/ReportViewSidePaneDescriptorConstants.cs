/*
 * Supplies keys for the report view side pane descriptor: its tab descriptor collection, its UTC
 * modification date and three version keys, each Id paired with a Name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ReportViewSidePaneDescriptorConstants
   {
      public const string IdSidePaneTabDescriptors = "0255E8B0-FC27-445B-96F6-7C31247F5947";
      public const string IdModificationDateUtc = "20C695C5-0AC2-4E40-AF63-7D6F32409AB4";

      /// <summary>
      /// The Name values match DayViewSidePaneDescriptorConstants, but the Id values differ, so the
      /// Id tells the two panes apart.
      /// </summary>
      public const string IdVersionNumber = "0E270EF9-B0E7-455B-B52B-829D1FAE7F45";
      public const string IdProductCodeNumber = "6F9A27E9-101C-431C-A051-042EAC7AB29A";
      public const string IdProductCode = "1E3E5F3D-877F-48D1-886F-1B52268F5EAC";

      public const string NameSidePaneTabDescriptors = "SidePaneTabDescriptors";
      public const string NameModificationDateUtc = "ModificationDateUtc";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
   }
}
