/*
 * Supplies keys for an hourly rate exception: the conditions it applies under (a day-of-week
 * range, a public holiday flag, activity flags, a time range and a work type) and the rate it
 * sets. Several values have a separate display text key beside the value key. One error key closes
 * the class.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class HourlyRateExceptionConstants
   {
      public const string IdConditionsDisplayText = "916796A7-B51F-4FE4-952C-C1B8FDC1441A";
      /// <summary>
      /// The day-of-week range is stored as two separate keys, a start and an end, rather than as
      /// one combined value.
      /// </summary>
      public const string IdStartDayOfWeek = "30416D85-921E-48EF-9872-1CF189A9BD56";
      public const string IdEndDayOfWeek = "85257D3C-4A53-4BE1-A707-E8BDAB756933";
      public const string IdIsPublicHoliday = "F5F63ED1-0C88-4D5F-BCFA-5EDB087BBB96";
      public const string IdActivityFlags = "CB25B05B-97A5-40E1-833B-16D45B78A596";
      /// <summary>
      /// Each time has a value key and a display text key, so the shown text and the stored time
      /// are kept under different Ids.
      /// </summary>
      public const string IdStartTime = "D8AC7FAF-5456-4F6F-A9A7-B2697939440B";
      public const string IdStartTimeDisplayText = "E15C8B40-7358-498D-870A-03117C031C5D";
      public const string IdEndTime = "70649F2D-3685-4439-A50F-636805D5E1FF";
      public const string IdEndTimeDisplayText = "BD26FAB1-476A-41B3-AE42-A28487908830";
      /// <summary>
      /// The work type is keyed as an id, as the object itself and as display text, giving three
      /// pairs for one condition.
      /// </summary>
      public const string IdWorkTypeId = "66D5912A-AEA7-49CC-A407-876CAD4038C3";
      public const string IdWorkType = "0412879A-EE09-433C-9B08-33B05B5A8DAE";
      public const string IdWorkTypeDisplayText = "9C695BFB-B377-464B-B166-03F2E052F652";
      public const string IdRate = "C775EEE2-FB84-42A8-8E93-82E7A8DCA147";
      public const string IdRateDisplayText = "435D008E-5F5E-46E9-B335-18E8CA69607D";
      /// <summary>
      /// Two single flag keys sit beside the combined ActivityFlags key, each with its own Id and
      /// Name.
      /// </summary>
      public const string IdActivityFlag1 = "10102CEC-D7D2-49DE-9C44-380AB14E9905";
      public const string IdActivityFlag2 = "0F4D8CCD-01C6-4135-B72F-F610C3A55C57";

      public const string NameConditionsDisplayText = "ConditionsDisplayText";
      public const string NameStartDayOfWeek = "StartDayOfWeek";
      public const string NameEndDayOfWeek = "EndDayOfWeek";
      public const string NameIsPublicHoliday = "IsPublicHoliday";
      public const string NameActivityFlags = "ActivityFlags";
      public const string NameStartTime = "StartTime";
      public const string NameStartTimeDisplayText = "StartTimeDisplayText";
      public const string NameEndTime = "EndTime";
      public const string NameEndTimeDisplayText = "EndTimeDisplayText";
      public const string NameWorkTypeId = "WorkTypeId";
      public const string NameWorkType = "WorkType";
      public const string NameWorkTypeDisplayText = "WorkTypeDisplayText";
      public const string NameRate = "Rate";
      public const string NameRateDisplayText = "RateDisplayText";
      public const string NameActivityFlag1 = "ActivityFlag1";
      public const string NameActivityFlag2 = "ActivityFlag2";

      /// <summary>
      /// The error value equals its member name, like the error keys in CategoryConstants.
      /// </summary>
      public const string ErrorNoHourlyRateCondition = "ErrorNoHourlyRateCondition";
   }
}
