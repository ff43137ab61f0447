/*
 * Supplies keys for a weekday descriptor: the day of the week, the planned working minutes and a
 * planned break start and end time, each as a GUID-style Id paired with a Name.
 */
using System;

namespace FenteNor.Latte.Model.Constants
{
   public static class WeekdayDescriptorConstants
   {
      public const string IdDayOfWeek = "5A803163-6FE4-4B53-98E3-BD77471C1263";
      /// <summary>
      /// Planned work is keyed as a single count, while the break is keyed as two separate times.
      /// </summary>
      public const string IdPlannedWorkingMinutes = "6BC149A6-69E5-4862-B7C0-3A1C132DD23C";
      public const string IdPlannedBreakStartTime = "93B15B9E-BC3F-4FE6-9610-AFEA5EF12779";
      public const string IdPlannedBreakEndTime = "62CF80BD-6F1D-4174-BAEF-D1CF79047CD1";

      public const string NameDayOfWeek = "DayOfWeek";
      public const string NamePlannedWorkingMinutes = "PlannedWorkingMinutes";
      public const string NamePlannedBreakStartTime = "PlannedBreakStartTime";
      public const string NamePlannedBreakEndTime = "PlannedBreakEndTime";
   }
}
