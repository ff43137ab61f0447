using System;

namespace FenteNor.Latte.Model
{
    /// <summary>Well-known work type ids</summary>
    public static class WellKnownWorkTypeIds
    {
        #region Constants

        /// <summary>Open</summary>
        [Obsolete("Deprecated as of version 5.0 since the work type is no longer mandatory for activities.")]
        public const string Open = "0";

        /// <summary>AnnualLeave</summary>
        public const string AnnualLeave = "58";

        /// <summary>Break</summary>
        public const string Break = "40";

        /// <summary>Flexitime</summary>
        public const string Flexitime = "61";

        /// <summary>PlannedBreak</summary>
        public const string PlannedBreak = "57";

        /// <summary>SickLeave</summary>
        public const string SickLeave = "59";

        /// <summary>SpecialLeave</summary>
        public const string SpecialLeave = "60";

        /// <summary>AppraisalInterview</summary>
        public const string AppraisalInterview = "55";

        /// <summary>Chat</summary>
        public const string Chat = "52";

        /// <summary>Conference</summary>
        public const string Conference = "38";

        /// <summary>CostAndEffortEstimation</summary>
        public const string CostAndEffortEstimation = "4";

        /// <summary>CustomerCare</summary>
        public const string CustomerCare = "19";

        /// <summary>Debugging</summary>
        public const string Debugging = "43";

        /// <summary>Demo</summary>
        public const string Demo = "23";

        /// <summary>DemoPreparation</summary>
        public const string DemoPreparation = "24";

        /// <summary>DepartmentMeeting</summary>
        public const string DepartmentMeeting = "20";

        /// <summary>Design</summary>
        public const string Design = "1";

        /// <summary>Development</summary>
        public const string Development = "3";

        /// <summary>Documentation</summary>
        public const string Documentation = "8";

        /// <summary>Drink</summary>
        public const string Drink = "33";

        /// <summary>Email</summary>
        public const string Email = "25";

        /// <summary>Evaluation</summary>
        public const string Evaluation = "2";

        /// <summary>Fair</summary>
        public const string Fair = "37";

        /// <summary>HappyHour</summary>
        public const string HappyHour = "53";

        /// <summary>Installation</summary>
        public const string Installation = "29";

        /// <summary>Integration</summary>
        public const string Integration = "49";

        /// <summary>JobInterview</summary>
        public const string JobInterview = "47";

        /// <summary>LunchBreak</summary>
        public const string LunchBreak = "39";

        /// <summary>Move</summary>
        public const string Move = "48";

        /// <summary>Organization</summary>
        public const string Organization = "50";

        /// <summary>ProcessImprovement</summary>
        public const string ProcessImprovement = "35";

        /// <summary>ProjectManagement</summary>
        public const string ProjectManagement = "42";

        /// <summary>Review</summary>
        public const string Review = "12";

        /// <summary>Search</summary>
        public const string Search = "31";

        /// <summary>StaffMeeting</summary>
        public const string StaffMeeting = "22";

        /// <summary>Support</summary>
        public const string Support = "18";

        /// <summary>SurfingBusiness</summary>
        public const string SurfingBusiness = "44";

        /// <summary>SurfingPrivate</summary>
        public const string SurfingPrivate = "45";

        /// <summary>TeamMeeting</summary>
        public const string TeamMeeting = "51";

        /// <summary>TechnicalMeeting</summary>
        public const string TechnicalMeeting = "21";

        /// <summary>TechnicalProblem</summary>
        public const string TechnicalProblem = "30";

        /// <summary>Test</summary>
        public const string Test = "14";

        /// <summary>TestPlan</summary>
        public const string TestPlan = "13";

        /// <summary>TimeTracking</summary>
        public const string TimeTracking = "26";

        /// <summary>Toilet</summary>
        public const string Toilet = "32";

        /// <summary>Training</summary>
        public const string Training = "34";

        /// <summary>Travel</summary>
        public const string Travel = "56";

        /// <summary>Workshop</summary>
        public const string Workshop = "46";

        #endregion
    }
}
