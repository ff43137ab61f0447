namespace FenteNor.Latte.Model
{
    /// <summary> Defines well-known work type image ids. </summary>
    [System.Obsolete("Deprecated as of version 5.0. Use WellKnownIconNames instead.")]
    public static class WellKnownWorkTypeImageIds
    {
        #region Constants

        /// <summary>AnnualLeaveNormal</summary>
        public const string AnnualLeaveNormal = "IDB_PAUSE1";

        /// <summary>AnnualLeaveFocus</summary>
        public const string AnnualLeaveFocus = "IDB_PAUSE2";

        /// <summary>BreakNormal</summary>
        public const string BreakNormal = "IDB_PAUSE1";

        /// <summary>BreakFocus</summary>
        public const string BreakFocus = "IDB_PAUSE2";

        /// <summary>FlexitimeNormal</summary>
        public const string FlexitimeNormal = "IDB_PAUSE1";

        /// <summary>FlexitimeFocus</summary>
        public const string FlexitimeFocus = "IDB_PAUSE2";

        /// <summary>OpenNormal</summary>
        public const string OpenNormal = "IDB_OPEN1";

        /// <summary>OpenFocus</summary>
        public const string OpenFocus = "IDB_OPEN2";

        /// <summary>PlannedBreakNormal</summary>
        public const string PlannedBreakNormal = "IDB_PAUSE1";

        /// <summary>PlannedBreakFocus</summary>
        public const string PlannedBreakFocus = "IDB_PAUSE2";

        /// <summary>SickLeaveNormal</summary>
        public const string SickLeaveNormal = "IDB_PAUSE1";

        /// <summary>SickLeaveFocus</summary>
        public const string SickLeaveFocus = "IDB_PAUSE2";

        /// <summary>SpecialLeaveNormal</summary>
        public const string SpecialLeaveNormal = "IDB_PAUSE1";

        /// <summary>SpecialLeaveFocus</summary>
        public const string SpecialLeaveFocus = "IDB_PAUSE2";

        /// <summary>AppraisalInterviewNormal</summary>
        public const string AppraisalInterviewNormal = "IDB_INTERVIEW1";

        /// <summary>AppraisalInterviewFocus</summary>
        public const string AppraisalInterviewFocus = "IDB_INTERVIEW2";

        /// <summary>ChatNormal</summary>
        public const string ChatNormal = "IDB_TALK1";

        /// <summary>ChatFocus</summary>
        public const string ChatFocus = "IDB_TALK2";

        /// <summary>ConferenceNormal</summary>
        public const string ConferenceNormal = "IDB_CONFERENCE1";

        /// <summary>ConferenceFocus</summary>
        public const string ConferenceFocus = "IDB_CONFERENCE2";

        /// <summary>CostAndEffortEstimationNormal</summary>
        public const string CostAndEffortEstimationNormal = "IDB_ESTIMATION1";

        /// <summary>CostAndEffortEstimationFocus</summary>
        public const string CostAndEffortEstimationFocus = "IDB_ESTIMATION2";

        /// <summary>CustomerCareNormal</summary>
        public const string CustomerCareNormal = "IDB_CUSTOMERCARE1";

        /// <summary>CustomerCareFocus</summary>
        public const string CustomerCareFocus = "IDB_CUSTOMERCARE2";

        /// <summary>DebuggingNormal</summary>
        public const string DebuggingNormal = "IDB_DEBUGGING1";

        /// <summary>DebuggingFocus</summary>
        public const string DebuggingFocus = "IDB_DEBUGGING2";

        /// <summary>DemoNormal</summary>
        public const string DemoNormal = "IDB_DEMO1B";

        /// <summary>DemoFocus</summary>
        public const string DemoFocus = "IDB_DEMO2B";

        /// <summary>DemoPreparationNormal</summary>
        public const string DemoPreparationNormal = "IDB_DEMO1";

        /// <summary>DemoPreparationFocus</summary>
        public const string DemoPreparationFocus = "IDB_DEMO2";

        /// <summary>DepartmentMeetingNormal</summary>
        public const string DepartmentMeetingNormal = "IDB_DEPMEETING1";

        /// <summary>DepartmentMeetingFocus</summary>
        public const string DepartmentMeetingFocus = "IDB_DEPMEETING2";

        /// <summary>DesignNormal</summary>
        public const string DesignNormal = "IDB_DESIGN1";

        /// <summary>DesignFocus</summary>
        public const string DesignFocus = "IDB_DESIGN2";

        /// <summary>DevelopmentNormal</summary>
        public const string DevelopmentNormal = "IDB_CODING1";

        /// <summary>DevelopmentFocus</summary>
        public const string DevelopmentFocus = "IDB_CODING2";

        /// <summary>DocumentationNormal</summary>
        public const string DocumentationNormal = "IDB_DOCU1";

        /// <summary>DocumentationFocus</summary>
        public const string DocumentationFocus = "IDB_DOCU2";

        /// <summary>DrinkNormal</summary>
        public const string DrinkNormal = "IDB_COFFEE1";

        /// <summary>DrinkFocus</summary>
        public const string DrinkFocus = "IDB_COFFEE2";

        /// <summary>EmailNormal</summary>
        public const string EmailNormal = "IDB_MAIL1";

        /// <summary>EmailFocus</summary>
        public const string EmailFocus = "IDB_MAIL2";

        /// <summary>EvaluationNormal</summary>
        public const string EvaluationNormal = "IDB_EVALUATION1";

        /// <summary>EvaluationFocus</summary>
        public const string EvaluationFocus = "IDB_EVALUATION2";

        /// <summary>FairNormal</summary>
        public const string FairNormal = "IDB_FAIR1";

        /// <summary>FairFocus</summary>
        public const string FairFocus = "IDB_FAIR2";

        /// <summary>HappyHourNormal</summary>
        public const string HappyHourNormal = "IDB_HAPPYHOUR1";

        /// <summary>HappyHourFocus</summary>
        public const string HappyHourFocus = "IDB_HAPPYHOUR2";

        /// <summary>InstallationNormal</summary>
        public const string InstallationNormal = "IDB_INSTALL1";

        /// <summary>InstallationFocus</summary>
        public const string InstallationFocus = "IDB_INSTALL2";

        /// <summary>IntegrationNormal</summary>
        public const string IntegrationNormal = "IDB_INTEGRATION1";

        /// <summary>IntegrationFocus</summary>
        public const string IntegrationFocus = "IDB_INTEGRATION2";

        /// <summary>JobInterviewNormal</summary>
        public const string JobInterviewNormal = "IDB_INTERVIEW1B";

        /// <summary>JobInterviewFocus</summary>
        public const string JobInterviewFocus = "IDB_INTERVIEW2B";

        /// <summary>LunchBreakNormal</summary>
        public const string LunchBreakNormal = "IDB_LUNCH1";

        /// <summary>LunchBreakFocus</summary>
        public const string LunchBreakFocus = "IDB_LUNCH2";

        /// <summary>MoveNormal</summary>
        public const string MoveNormal = "IDB_MOVING1";

        /// <summary>MoveFocus</summary>
        public const string MoveFocus = "IDB_MOVING2";

        /// <summary>OrganizationNormal</summary>
        public const string OrganizationNormal = "IDB_ORGANIZATION1";

        /// <summary>OrganizationFocus</summary>
        public const string OrganizationFocus = "IDB_ORGANIZATION2";

        /// <summary>ProcessImprovementNormal</summary>
        public const string ProcessImprovementNormal = "IDB_IMPROVEMENT1";

        /// <summary>ProcessImprovementFocus</summary>
        public const string ProcessImprovementFocus = "IDB_IMPROVEMENT2";

        /// <summary>ProjectManagementNormal</summary>
        public const string ProjectManagementNormal = "IDB_PROJECTMANAGEMENT1";

        /// <summary>ProjectManagementFocus</summary>
        public const string ProjectManagementFocus = "IDB_PROJECTMANAGEMENT2";

        /// <summary>ReviewNormal</summary>
        public const string ReviewNormal = "IDB_REVIEW1";

        /// <summary>ReviewFocus</summary>
        public const string ReviewFocus = "IDB_REVIEW2";

        /// <summary>SearchNormal</summary>
        public const string SearchNormal = "IDB_SEARCH1";

        /// <summary>SearchFocus</summary>
        public const string SearchFocus = "IDB_SEARCH2";

        /// <summary>StaffMeetingNormal</summary>
        public const string StaffMeetingNormal = "IDB_MEETING1";

        /// <summary>StaffMeetingFocus</summary>
        public const string StaffMeetingFocus = "IDB_MEETING2";

        /// <summary>SupportNormal</summary>
        public const string SupportNormal = "IDB_SUPPORT1";

        /// <summary>SupportFocus</summary>
        public const string SupportFocus = "IDB_SUPPORT2";

        /// <summary>SurfingBusinessNormal</summary>
        public const string SurfingBusinessNormal = "IDB_SURFING1";

        /// <summary>SurfingBusinessFocus</summary>
        public const string SurfingBusinessFocus = "IDB_SURFING2";

        /// <summary>SurfingPrivateNormal</summary>
        public const string SurfingPrivateNormal = "IDB_SURFING1";

        /// <summary>SurfingPrivateFocus</summary>
        public const string SurfingPrivateFocus = "IDB_SURFING2";

        /// <summary>TeamMeetingNormal</summary>
        public const string TeamMeetingNormal = "IDB_TEAMMEETING1";

        /// <summary>TeamMeetingFocus</summary>
        public const string TeamMeetingFocus = "IDB_TEAMMEETING2";

        /// <summary>TechnicalMeetingNormal</summary>
        public const string TechnicalMeetingNormal = "IDB_TECHMEETING1";

        /// <summary>TechnicalMeetingFocus</summary>
        public const string TechnicalMeetingFocus = "IDB_TECHMEETING2";

        /// <summary>TechnicalProblemNormal</summary>
        public const string TechnicalProblemNormal = "IDB_TECHPROB1";

        /// <summary>TechnicalProblemFocus</summary>
        public const string TechnicalProblemFocus = "IDB_TECHPROB2";

        /// <summary>TestNormal</summary>
        public const string TestNormal = "IDB_TEST1";

        /// <summary>TestFocus</summary>
        public const string TestFocus = "IDB_TEST2";

        /// <summary>TestPlanNormal</summary>
        public const string TestPlanNormal = "IDB_TESTPLAN1";

        /// <summary>TestPlanFocus</summary>
        public const string TestPlanFocus = "IDB_TESTPLAN2";

        /// <summary>TimeTrackingNormal</summary>
        public const string TimeTrackingNormal = "IDB_CLOCK1";

        /// <summary>TimeTrackingFocus</summary>
        public const string TimeTrackingFocus = "IDB_CLOCK2";

        /// <summary>ToiletNormal</summary>
        public const string ToiletNormal = "IDB_TOILET1";

        /// <summary>ToiletFocus</summary>
        public const string ToiletFocus = "IDB_TOILET2";

        /// <summary>TrainingNormal</summary>
        public const string TrainingNormal = "IDB_EDUCATION1";

        /// <summary>TrainingFocus</summary>
        public const string TrainingFocus = "IDB_EDUCATION2";

        /// <summary>TravelNormal</summary>
        public const string TravelNormal = "IDB_TRAVEL1";

        /// <summary>TravelFocus</summary>
        public const string TravelFocus = "IDB_TRAVEL2";

        /// <summary>WorkshopNormal</summary>
        public const string WorkshopNormal = "IDB_WORKSHOP1";

        /// <summary>WorkshopFocus</summary>
        public const string WorkshopFocus = "IDB_WORKSHOP2";

        #endregion
    }
}
