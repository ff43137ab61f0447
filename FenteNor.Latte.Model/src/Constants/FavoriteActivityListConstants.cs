/*
 * Supplies keys for a favorite activity list: the collection of favorite activities, three version
 * keys and a UTC modification date, each as a GUID-style Id paired with a Name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class FavoriteActivityListConstants
   {
      public const string IdFavoriteActivities = "9102D519-C24F-4D41-9CE6-2AB6FA67AE96";

      /// <summary>
      /// No minimum compatible version key exists here, unlike CategoryDictionaryConstants.
      /// </summary>
      public const string IdVersionNumber = "E81008B4-AD8B-4F1B-A613-E44F451589EB";
      public const string IdProductCodeNumber = "2CBD567F-2EF2-4022-A2AE-DB9E538D23ED";
      public const string IdProductCode = "C409768A-DA4D-4E1C-A1E6-A08BAC77AF85";
      public const string IdModificationDateUtc = "E3C9901D-8534-4E9B-B512-688D4A58EAD2";

      public const string NameFavoriteActivities = "FavoriteActivities";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
      public const string NameModificationDateUtc = "ModificationDateUtc";
   }
}
