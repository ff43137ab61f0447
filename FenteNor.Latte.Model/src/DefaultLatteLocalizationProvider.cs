/*
 * Supplies fixed English display texts for the Latte model. The constructor fills settable text
 * properties with defaults, and each Get method maps a well-known id or weekday to a label through
 * a switch. The lookups share no state and can be called in any order. The properties can be
 * reassigned after construction, or overridden where they are virtual. GetWorkTypeName falls back
 * to the id itself, while every other lookup returns null for an unmatched input.
 */
namespace FenteNor.Latte.Model
{
  using FenteNor.Cafe.Model;

  /// <summary>
  /// Derives from DefaultLocalizationProvider, so any inherited texts come from the base, while
  /// this class adds the Latte-specific properties and id-to-label lookups.
  /// </summary>
  public class DefaultLatteLocalizationProvider : DefaultLocalizationProvider, ILatteLocalizationProvider
  {
    /// <summary>
    /// The base constructor runs first, so these assignments take effect after anything it sets.
    /// Because they go through the property setters, a subclass that overrides one of the virtual
    /// properties has its own setter called here, before the subclass constructor body runs.
    /// </summary>
    public DefaultLatteLocalizationProvider() : base()
    {
      this.LanguageCode = "EN";
      // A new single-element array is created for each instance, so changing its element on one
      // provider does not affect another.
      this.SupportedLanguageCodes = new string[] { "EN" };

      this.PersonDayUnitText = "PD";
      this.PublicHolidaysText = "Public holidays";
      this.YesText = "Yes";
      this.NoText = "No";
      // The activity flags and the day flags get the same pair of default names, but each is a
      // separate property, so renaming one pair leaves the other unchanged.
      this.DefaultActivityFlag1Name = "Reviewed";
      this.DefaultActivityFlag2Name = "Billed";
      this.DefaultDayFlag1Name = "Reviewed";
      this.DefaultDayFlag2Name = "Billed";
      this.DefaultCurrentProjectText = "<Default>";
      this.AllUsersReportUserGroupName = "All Users";
    }

    public virtual string LanguageCode { get; set; }
    /// <summary>
    /// Unlike the other properties, SupportedLanguageCodes and DefaultCurrentProjectText are not
    /// virtual, so a subclass can change them only by assignment, not by override.
    /// </summary>
    public string[] SupportedLanguageCodes { get; set; }

    public virtual string PersonDayUnitText { get; set; }
    public virtual string PublicHolidaysText { get; set; }
    public virtual string YesText { get; set; }
    public virtual string NoText { get; set; }
    public virtual string DefaultActivityFlag1Name { get; set; }
    public virtual string DefaultActivityFlag2Name { get; set; }
    public virtual string DefaultDayFlag1Name { get; set; }
    public virtual string DefaultDayFlag2Name { get; set; }
    public string DefaultCurrentProjectText { get; set; }
    public virtual string AllUsersReportUserGroupName { get; set; }

    /// <summary>
    /// Maps a work type id to its English label. Case labels must be compile-time constants, so
    /// every WellKnownWorkTypeIds member used here is a constant string, and two members with equal
    /// values would not compile. Matching is ordinal and case-sensitive, as for any string switch.
    /// </summary>
    public virtual string GetWorkTypeName(string workTypeId)
    {
      string result = null;
      switch (workTypeId)
      {
        case WellKnownWorkTypeIds.AnnualLeave:
          result = "Annual Leave";
          break;
        case WellKnownWorkTypeIds.AppraisalInterview:
          result = "Appraisal Interview";
          break;
        case WellKnownWorkTypeIds.Break:
          result = "Break";
          break;
        case WellKnownWorkTypeIds.Chat:
          result = "Chat";
          break;
        case WellKnownWorkTypeIds.Conference:
          result = "Conference";
          break;
        case WellKnownWorkTypeIds.CostAndEffortEstimation:
          result = "Cost and Effort Estimation";
          break;
        case WellKnownWorkTypeIds.CustomerCare:
          result = "Customer Care";
          break;
        case WellKnownWorkTypeIds.Debugging:
          result = "Debugging";
          break;
        case WellKnownWorkTypeIds.Demo:
          result = "Demo";
          break;
        case WellKnownWorkTypeIds.DemoPreparation:
          result = "Preparation Demo/Presentation";
          break;
        case WellKnownWorkTypeIds.DepartmentMeeting:
          result = "Department Meeting";
          break;
        case WellKnownWorkTypeIds.Design:
          result = "Design";
          break;
        case WellKnownWorkTypeIds.Development:
          result = "Development";
          break;
        case WellKnownWorkTypeIds.Documentation:
          result = "Documentation";
          break;
        case WellKnownWorkTypeIds.Drink:
          result = "Drink";
          break;
        // The Email work type is shown as "Mail", whereas GetFavoriteActivityTitle shows its own
        // Email id as "Email".
        case WellKnownWorkTypeIds.Email:
          result = "Mail";
          break;
        case WellKnownWorkTypeIds.Evaluation:
          result = "Evaluation";
          break;
        case WellKnownWorkTypeIds.Fair:
          result = "Fair";
          break;
        // The label is spelled "Flextime", the same label GetLeaveTypeName gives to the leave-type
        // Flexitime id.
        case WellKnownWorkTypeIds.Flexitime:
          result = "Flextime";
          break;
        case WellKnownWorkTypeIds.HappyHour:
          result = "Happy Hour";
          break;
        case WellKnownWorkTypeIds.Integration:
          result = "Integration";
          break;
        case WellKnownWorkTypeIds.Installation:
          result = "Installation";
          break;
        case WellKnownWorkTypeIds.JobInterview:
          result = "Applicant/Job Interview";
          break;
        case WellKnownWorkTypeIds.LunchBreak:
          result = "Lunch";
          break;
        case WellKnownWorkTypeIds.Move:
          result = "Move/Removal";
          break;
        case WellKnownWorkTypeIds.Organization:
          result = "Organization";
          break;
        case WellKnownWorkTypeIds.PlannedBreak:
          result = "Planned Break";
          break;
        case WellKnownWorkTypeIds.ProcessImprovement:
          result = "Process Improvement";
          break;
        case WellKnownWorkTypeIds.ProjectManagement:
          result = "Project Management";
          break;
        case WellKnownWorkTypeIds.Review:
          result = "Review";
          break;
        case WellKnownWorkTypeIds.Search:
          result = "Search";
          break;
        case WellKnownWorkTypeIds.SickLeave:
          result = "Sick Leave";
          break;
        case WellKnownWorkTypeIds.SpecialLeave:
          result = "Special Leave";
          break;
        case WellKnownWorkTypeIds.StaffMeeting:
          result = "Staff Meeting";
          break;
        case WellKnownWorkTypeIds.Support:
          result = "Support";
          break;
        case WellKnownWorkTypeIds.SurfingBusiness:
          result = "Surfing (business)";
          break;
        case WellKnownWorkTypeIds.SurfingPrivate:
          result = "Surfing (private)";
          break;
        case WellKnownWorkTypeIds.TeamMeeting:
          result = "Team Meeting";
          break;
        case WellKnownWorkTypeIds.TechnicalMeeting:
          result = "Technical Meeting";
          break;
        case WellKnownWorkTypeIds.TechnicalProblem:
          result = "Technical Problem";
          break;
        case WellKnownWorkTypeIds.Test:
          result = "Test";
          break;
        case WellKnownWorkTypeIds.TestPlan:
          result = "Test Plan";
          break;
        case WellKnownWorkTypeIds.TimeTracking:
          result = "Time Recording";
          break;
        case WellKnownWorkTypeIds.Toilet:
          result = "Toilet";
          break;
        case WellKnownWorkTypeIds.Training:
          result = "Training/Education";
          break;
        case WellKnownWorkTypeIds.Travel:
          result = "Trip/Travel";
          break;
        case WellKnownWorkTypeIds.Workshop:
          result = "Workshop";
          break;
        // Unknown ids fall through to the id itself, so a custom work type is shown by its raw id.
        // A null id also lands here, because a string switch with no null case sends null to
        // default, and so it yields null.
        default:
          result = workTypeId;
          break;
      }
      return result;
    }

    /// <summary>
    /// Has no default branch, so an unknown or null id leaves result null, and callers get null
    /// rather than the id.
    /// </summary>
    public virtual string GetCollaborationTypeName(string collaborationTypeId)
    {
      string result = null;
      switch (collaborationTypeId)
      {
        case WellKnownCollaborationTypeIds.IndividualWork:
          result = "Individual Work";
          break;
        case WellKnownCollaborationTypeIds.Teamwork:
          result = "Teamwork";
          break;
        case WellKnownCollaborationTypeIds.ScheduledMeeting:
          result = "Scheduled Meeting";
          break;
        case WellKnownCollaborationTypeIds.ImpromptuMeeting:
          result = "Impromptu Meeting";
          break;
        case WellKnownCollaborationTypeIds.ImpromptuMeetingExternal:
          result = "Impromptu Meeting (externally initiated)";
          break;
        case WellKnownCollaborationTypeIds.ImpromptuMeetingSelf:
          result = "Impromptu Meeting (self-initiated)";
          break;
        case WellKnownCollaborationTypeIds.PhoneCallIncoming:
          result = "Telephone call (incoming)";
          break;
        case WellKnownCollaborationTypeIds.PhoneCallOutgoing:
          result = "Telephone call (outgoing)";
          break;
        case WellKnownCollaborationTypeIds.PhoneCallElse:
          result = "Telephone call (someone else's phone)";
          break;
        case WellKnownCollaborationTypeIds.InstantMessaging:
          result = "Instant Messaging";
          break;
        case WellKnownCollaborationTypeIds.InstantMessagingIncoming:
          result = "Instant Messaging (incoming)";
          break;
      }
      return result;
    }

    /// <summary>
    /// Covers only four leave types, and an unmatched id returns null. The labels match the ones
    /// GetWorkTypeName gives to its own AnnualLeave, SickLeave, SpecialLeave and Flexitime ids.
    /// </summary>
    public virtual string GetLeaveTypeName(string leaveTypeId)
    {
      string result = null;
      switch (leaveTypeId)
      {
        case WellKnownLeaveTypeIds.AnnualLeave:
          result = "Annual Leave";
          break;
        case WellKnownLeaveTypeIds.SickLeave:
          result = "Sick Leave";
          break;
        case WellKnownLeaveTypeIds.SpecialLeave:
          result = "Special Leave";
          break;
        case WellKnownLeaveTypeIds.Flexitime:
          result = "Flextime";
          break;
      }
      return result;
    }

    /// <summary>
    /// Returns null when nothing matches. DesignMeeting and ProjectMeeting have titles here but no
    /// case of the same name in GetWorkTypeName.
    /// </summary>
    public virtual string GetFavoriteActivityTitle(string favoriteActivityId)
    {
      string result = null;
      switch (favoriteActivityId)
      {
        case WellKnownFavoriteActivityIds.Design:
          result = "Design";
          break;
        case WellKnownFavoriteActivityIds.Development:
          result = "Development";
          break;
        case WellKnownFavoriteActivityIds.Documentation:
          result = "Documentation";
          break;
        case WellKnownFavoriteActivityIds.Test:
          result = "Test";
          break;
        case WellKnownFavoriteActivityIds.Debugging:
          result = "Debugging";
          break;
        case WellKnownFavoriteActivityIds.LunchBreak:
          result = "Lunch";
          break;
        case WellKnownFavoriteActivityIds.Email:
          result = "Email";
          break;
        case WellKnownFavoriteActivityIds.DesignMeeting:
          result = "Design Meeting";
          break;
        case WellKnownFavoriteActivityIds.ProjectMeeting:
          result = "Project Meeting";
          break;
        case WellKnownFavoriteActivityIds.DepartmentMeeting:
          result = "Department Meeting";
          break;
        case WellKnownFavoriteActivityIds.Break:
          result = "Break";
          break;
      }
      return result;
    }

    /// <summary>
    /// Only four tab ids have titles: DefaultFavoriteActivities is shown as "Favorite Activities"
    /// and DefaultReportDescriptors as "Favorite Reports". Any other id gives null.
    /// </summary>
    public virtual string GetSidePaneTabDescriptorTitle(string sidePaneTabDescriptorId)
    {
      string result = null;
      switch (sidePaneTabDescriptorId)
      {
        case WellKnownSidePaneTabDescriptorIds.Calendar:
          result = "Calendar";
          break;
        case WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities:
          result = "Favorite Activities";
          break;
        case WellKnownSidePaneTabDescriptorIds.RecentlyUsedActivities:
          result = "Recent Activities";
          break;
        case WellKnownSidePaneTabDescriptorIds.DefaultReportDescriptors:
          result = "Favorite Reports";
          break;
      }
      return result;
    }

    /// <summary>
    /// Switches on the TipDayOfWeek enum rather than on a string. A value outside the seven named
    /// members, such as one cast from an integer, matches no case and returns null.
    /// </summary>
    public virtual string GetWeekdayName(TipDayOfWeek tipDayOfWeek)
    {
      string result = null;
      switch (tipDayOfWeek)
      {
        case TipDayOfWeek.Monday:
          result = "Monday";
          break;
        case TipDayOfWeek.Tuesday:
          result = "Tuesday";
          break;
        case TipDayOfWeek.Wednesday:
          result = "Wednesday";
          break;
        case TipDayOfWeek.Thursday:
          result = "Thursday";
          break;
        case TipDayOfWeek.Friday:
          result = "Friday";
          break;
        case TipDayOfWeek.Saturday:
          result = "Saturday";
          break;
        case TipDayOfWeek.Sunday:
          result = "Sunday";
          break;
      }
      return result;
    }
  }
}
