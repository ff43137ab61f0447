/*
 * Supplies keys for the report configuration: its report users and report user groups, followed by
 * three version keys, each Id paired with a Name by suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ReportConfigurationConstants
   {
      public const string IdReportUsers = "D5D145B0-DBA5-4168-A725-15141D9A351C";
      public const string IdReportUserGroups = "{A2F47DB-75B8-43D6-B80A-156A4466BDFA";

      /// <summary>
      /// There is no minimum compatible version key here, unlike ReportDescriptorListConstants.
      /// </summary>
      public const string IdVersionNumber = "78597AFE-3883-4DEC-B5EE-73BE21E05566";
      public const string IdProductCodeNumber = "408919D8-1891-4656-BC4B-A123D8415CDD";
      public const string IdProductCode = "869D1C7B-B78D-451A-9DEC-B638BBB74BB3";

      public const string NameReportUsers = "ReportUsers";
      public const string NameReportUserGroups = "ReportUserGroups";

      public const string NameVersionNumber = "VersionNumber";
      public const string NameProductCodeNumber = "ProductCodeNumber";
      public const string NameProductCode = "ProductCode";
   }
}
