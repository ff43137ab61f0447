/*
 * Supplies keys for one report descriptor: its title, its report user group as both an id and an
 * object, and an icon name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ReportDescriptorConstants
   {
      public const string IdTitle = "059F2926-96A5-4764-B888-D21E5D9EAA74";
      public const string IdReportUserGroupId = "3D1F2C7E-1A58-4637-93E7-34169F61FCCB";
      public const string IdReportUserGroup = "D94CECE6-76EB-4D3F-9B99-20D1CDDCA2F7";
      public const string IdIconName = "355F5EE9-EAC6-4BC9-B111-2D1DA23020F4";

      public const string NameTitle = "Title";
      public const string NameReportUserGroupId = "ReportUserGroupId";
      public const string NameReportUserGroup = "ReportUserGroup";
      public const string NameIconName = "IconName";
   }
}
