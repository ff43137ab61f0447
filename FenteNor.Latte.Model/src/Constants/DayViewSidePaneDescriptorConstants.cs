/*
 * Supplies keys for the day view side pane descriptor: its tab descriptor collection, its UTC
 * modification date, and three version keys, each as a GUID-style Id paired with a Name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class DayViewSidePaneDescriptorConstants
   {
      public const string IdSidePaneTabDescriptors = "A58E748E-3865-445F-86EC-9FB39999A7B5";
      public const string IdModificationDateUtc = "5BDA4B89-D2C5-486C-A45C-B5996AA153A4";

      /// <summary>
      /// Unlike CategoryDictionaryConstants, this class has no minimum compatible version key.
      /// </summary>
      public const string IdVersionNumber = "862A15EE-4776-4E70-850C-45F15F4EC95B";
      public const string IdProductCodeNumber = "62D633CD-4A87-400D-9D58-D991851E1DA5";
      public const string IdProductCode = "C2C75BAE-D7D0-4034-B5DB-2F605BE43E76";

      public const string NameSidePaneTabDescriptors = "SidePaneTabDescriptors";
      public const string NameModificationDateUtc = "ModificationDateUtc";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
   }
}
