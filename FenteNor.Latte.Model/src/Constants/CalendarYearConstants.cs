/*
 * Supplies fixed string keys for a calendar year's members, pairing each GUID-style Id constant
 * with a Name constant of the same suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class CalendarYearConstants
   {
      public const string IdYear = "DBB78DA4-8F8C-46E8-9981-DD66CEBBA6AF";
      public const string IdCalendarYearDays = "19283A3F-5E5E-46C3-B910-7EB30C555C08";

      /// <summary>
      /// The version and product-code keys recur in other constants classes with equal Name values
      /// but different Id values, so only the Id tells which class a key belongs to.
      /// </summary>
      public const string IdVersionNumber = "5A0D92F6-3A9E-406D-A704-6A26CAE41DEA";
      public const string IdProductCodeNumber = "BA3A9399-2119-424E-96FA-6F39BE4FF7B6";
      public const string IdProductCode = "D789498D-B0C4-4492-94C8-C89E5F69734D";
      public const string IdMinimumCompatibleVersionNumber = "3BF21D78-1199-4CA1-84AB-D12C9E11ABDA";

      public const string NameYear = "Year";
      public const string NameCalendarYearDays = "CalendarYearDays";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
      public const string NameMinimumCompatibleVersionNumber = "MinimumCompatibleVersionNumber";
   }
}
