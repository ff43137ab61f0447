/*
 * Supplies keys for a report user group: its name, an all-users flag, its references to report
 * users and a UTC modification date.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ReportUserGroupConstants
   {
      public const string IdName = "F5C3A69C-EA1D-41E3-BCBB-3DD0AB5F9F14";
      /// <summary>
      /// A group can be marked as the all-users group through this flag key, separate from its list
      /// of user references.
      /// </summary>
      public const string IdIsAllUsersGroup = "03FC9252-F4F3-46AA-A0F5-2BB4FBA02C90";
      public const string IdReportUserReferences = "34B04745-2797-427B-970C-5140E8ED3A5D";
      public const string IdModificationDateUtc = "B2CB051F-D6EE-45AE-B32D-FEEE42F75D40";

      public const string NameName = "Name";
      public const string NameIsAllUsersGroup = "IsAllUsersGroup";
      public const string NameReportUserReferences = "ReportUserReferences";
      public const string NameModificationDateUtc = "ModificationDateUtc";
   }
}
