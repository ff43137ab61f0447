/*
 * Supplies keys for a project's cost center, hourly rate, parent project and root project, each as
 * a GUID-style Id paired with a Name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class ProjectConstants
   {
      public const string IdCostCenter = "77EA803F-73F4-473A-8B00-20E39B4D1F72";
      public const string IdHourlyRate = "9A92D84F-65C6-498E-AA4E-8401D2408AB1";
      /// <summary>
      /// The hourly rate has three pairs, for the rate itself, its id and its display text, so each
      /// form can be stored or shown under its own key.
      /// </summary>
      public const string IdHourlyRateId = "CCC78BAF-238A-4EF7-A919-D2F79DF02A4F";
      public const string IdHourlyRateDisplayText = "BC9AC158-5A5F-4C0D-860D-511589D59E1B";
      /// <summary>
      /// Both the direct parent and the root project are keyed, giving two separate links up the
      /// project tree.
      /// </summary>
      public const string IdParentProject = "69D57C99-DF29-4CB2-8385-933CED902B51";
      public const string IdRootProject = "74FBD612-73AA-45D9-B559-E6C54211ACC0";

      public const string NameCostCenter = "CostCenter";
      public const string NameHourlyRate = "HourlyRate";
      public const string NameHourlyRateId = "HourlyRateId";
      public const string NameHourlyRateDisplayText = "HourlyRateDisplayText";
      public const string NameParentProject = "ParentProject";
      public const string NameRootProject = "RootProject";
   }
}
