/*
 * Supplies keys for the top-level model: one Id and Name pair for each of its ten parts, such as
 * user preferences, the category dictionaries, activity and calendar days, the two side pane
 * descriptors, the draft repository and the report configuration. A key for the model itself and
 * error keys for unknown references follow.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class LatteModelConstants
   {
      public const string IdUserPreferences = "1571F536-08ED-4536-9DD2-78097500C849";
      public const string IdCategoryDictionary = "EB1F7C27-D3BE-4476-AB84-014AC87459B7";
      public const string IdUserCategoryDictionary = "F3BE3B0D-1C4F-4735-ACB6-4893691D5440";
      public const string IdActivityDays = "87767E57-C5DD-4809-B86B-036488713195";
      public const string IdCalendarDays = "9010E4A5-0073-427E-B1F3-69D3CF8D4AC9";
      public const string IdDayViewSidePaneDescriptor = "68D7D7A9-E846-4BF0-81A8-37582CA9EEEB";
      public const string IdReportViewSidePaneDescriptor = "CA9CFD98-E93C-4523-9E19-2CF370AA3FDB";
      /// <summary>
      /// Unlike the other part keys, this pair keys a boolean-named flag rather than a stored part.
      /// </summary>
      public const string IdIsSharedCategoryDictionary = "8F0843DF-75B4-4BD8-9E4A-B8FD20152BD2";
      public const string IdDraftItemRepository = "C8FF8C22-CBAC-4A1C-9A31-AF59A940E288";
      public const string IdReportConfiguration = "2CD4937B-5773-4A3E-AF14-A6D075BAD2C3";

      public const string NameUserPreferences = "UserPreferences";
      public const string NameCategoryDictionary = "CategoryDictionary";
      public const string NameUserCategoryDictionary = "UserCategoryDictionary";
      public const string NameActivityDays = "ActivityDays";
      public const string NameCalendarDays = "CalendarDays";
      public const string NameDayViewSidePaneDescriptor = "DayViewSidePaneDescriptor";
      public const string NameReportViewSidePaneDescriptor = "ReportViewSidePaneDescriptor";
      public const string NameIsSharedCategoryDictionary = "IsSharedCategoryDictionary";
      public const string NameDraftItemRepository = "DraftItemRepository";
      public const string NameReportConfiguration = "ReportConfiguration";

      /// <summary>
      /// This key names the model as a whole, kept apart from the keys of its parts.
      /// </summary>
      public const string IdLatteModel = "CF8984DB-114F-4F13-8A64-FA8A1C58FA80";

      public const string NameLatteModel = "LatteModel";

      /// <summary>
      /// Each error value equals its member name. ErrorUnknownPerson has the same value as the
      /// member in PersonIdConstants, so comparing the text cannot tell which class supplied it.
      /// </summary>
      public const string ErrorUnknownWorkType = "ErrorUnknownWorkType";
      public const string ErrorUnknownProject = "ErrorUnknownProject";
      public const string ErrorUnknownPerson = "ErrorUnknownPerson";
      public const string ErrorUnknownCollaborationType = "ErrorUnknownCollaborationType";
      public const string ErrorUnknownHourlyRate = "ErrorUnknownHourlyRate";
      public const string ErrorUnknownLeaveType = "ErrorUnknownLeaveType";
      public const string ErrorUnknownReportUser = "ErrorUnknownReportUser";
      public const string ErrorUnknownReportUserGroup = "ErrorUnknownReportUserGroup";
   }
}
