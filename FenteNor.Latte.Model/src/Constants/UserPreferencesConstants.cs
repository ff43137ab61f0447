/*
 * Supplies keys for user preferences: the collection of sections and three version keys, each
 * GUID-style Id paired with a Name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class UserPreferencesConstants
   {
      public const string IdSections = "183EF49F-2F2C-4DA1-8D4D-C624ED4725A2";

      /// <summary>
      /// The Name values of these version keys equal those in other constants classes, while the Id
      /// values differ.
      /// </summary>
      public const string IdVersionNumber = "14F4E90A-CA8F-488B-AE45-4B1C9643F6DA";
      public const string IdProductCodeNumber = "915654AF-712B-4213-B894-BE24FFAE6679";
      public const string IdProductCode = "489DF4C5-52C4-4246-B00B-C1EC601FBCBA";

      public const string NameSections = "Sections";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
   }
}
