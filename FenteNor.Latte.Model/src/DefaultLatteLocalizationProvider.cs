namespace FenteNor.Latte.Model
{
  using FenteNor.Cafe.Model;

  /// <summary>
  /// English fallback texts. Overriding a virtual member is how another language replaces a single
  /// text.
  /// </summary>
  public class DefaultLatteLocalizationProvider : DefaultLocalizationProvider, ILatteLocalizationProvider
  {
    public DefaultLatteLocalizationProvider() : base()
    {
      this.LanguageCode = "EN";
      // Only English is listed, because this provider supplies no other translations.
      this.SupportedLanguageCodes = new string[] { "EN" };

      this.PersonDayUnitText = "PD";
      this.PublicHolidaysText = "Public holidays";
      this.YesText = "Yes";
      this.NoText = "No";
      this.DefaultActivityFlag1Name = "Reviewed";
      this.DefaultActivityFlag2Name = "Billed";
      this.DefaultDayFlag1Name = "Reviewed";
      this.DefaultDayFlag2Name = "Billed";
      // Unlike the other texts this one is not virtual, so a subclass can change it only by
      // assignment.
      this.DefaultCurrentProjectText = "<Default>";
      this.AllUsersReportUserGroupName = "All Users";
    }

    public virtual string LanguageCode { get; set; }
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
    /// Unknown ids fall back to the id string itself, so the caller always receives some text for a
    /// non-null id. Ids are matched as exact strings, so "04" does not match "4".
    /// </summary>
    public virtual string GetWorkTypeName(string workTypeId)
    {
      string result = null;
      switch (workTypeId)
      {
        // The cases are ordered roughly by English name, not by id. Add a new id wherever it fits,
        // as long as it appears only once.
        case "58":
          result = "Annual Leave";
          break;
        case "55":
          result = "Appraisal Interview";
          break;
        case "40":
          result = "Break";
          break;
        case "52":
          result = "Chat";
          break;
        case "38":
          result = "Conference";
          break;
        case "4":
          result = "Cost and Effort Estimation";
          break;
        case "19":
          result = "Customer Care";
          break;
        case "43":
          result = "Debugging";
          break;
        case "23":
          result = "Demo";
          break;
        case "24":
          result = "Preparation Demo/Presentation";
          break;
        case "20":
          result = "Department Meeting";
          break;
        case "1":
          result = "Design";
          break;
        case "3":
          result = "Development";
          break;
        case "8":
          result = "Documentation";
          break;
        case "33":
          result = "Drink";
          break;
        case "25":
          result = "Mail";
          break;
        case "2":
          result = "Evaluation";
          break;
        case "37":
          result = "Fair";
          break;
        case "61":
          result = "Flextime";
          break;
        case "53":
          result = "Happy Hour";
          break;
        case "49":
          result = "Integration";
          break;
        case "29":
          result = "Installation";
          break;
        case "47":
          result = "Applicant/Job Interview";
          break;
        case "39":
          result = "Lunch";
          break;
        case "48":
          result = "Move/Removal";
          break;
        case "50":
          result = "Organization";
          break;
        case "57":
          result = "Planned Break";
          break;
        case "35":
          result = "Process Improvement";
          break;
        case "42":
          result = "Project Management";
          break;
        case "12":
          result = "Review";
          break;
        case "31":
          result = "Search";
          break;
        case "59":
          result = "Sick Leave";
          break;
        case "60":
          result = "Special Leave";
          break;
        case "22":
          result = "Staff Meeting";
          break;
        case "18":
          result = "Support";
          break;
        case "44":
          result = "Surfing (business)";
          break;
        case "45":
          result = "Surfing (private)";
          break;
        case "51":
          result = "Team Meeting";
          break;
        case "21":
          result = "Technical Meeting";
          break;
        case "30":
          result = "Technical Problem";
          break;
        case "14":
          result = "Test";
          break;
        case "13":
          result = "Test Plan";
          break;
        case "26":
          result = "Time Recording";
          break;
        case "32":
          result = "Toilet";
          break;
        case "34":
          result = "Training/Education";
          break;
        case "56":
          result = "Trip/Travel";
          break;
        case "46":
          result = "Workshop";
          break;
        // This fallback is the only place where the id itself is shown as a name.
        default:
          result = workTypeId;
          break;
      }
      return result;
    }

    /// <summary>
    /// Unlike GetWorkTypeName, an unknown id returns null here, so callers must handle a missing
    /// name.
    /// </summary>
    public virtual string GetCollaborationTypeName(string collaborationTypeId)
    {
      string result = null;
      switch (collaborationTypeId)
      {
        case "0":
          result = "Individual Work";
          break;
        case "1":
          result = "Teamwork";
          break;
        case "2":
          result = "Scheduled Meeting";
          break;
        // Id "10" is the generic impromptu meeting. Ids "3" and "4" are the variants split by who
        // initiated it.
        case "10":
          result = "Impromptu Meeting";
          break;
        case "3":
          result = "Impromptu Meeting (externally initiated)";
          break;
        case "4":
          result = "Impromptu Meeting (self-initiated)";
          break;
        case "5":
          result = "Telephone call (incoming)";
          break;
        case "6":
          result = "Telephone call (outgoing)";
          break;
        case "7":
          result = "Telephone call (someone else's phone)";
          break;
        case "8":
          result = "Instant Messaging";
          break;
        case "9":
          result = "Instant Messaging (incoming)";
          break;
      }
      return result;
    }

    /// <summary>
    /// Returns null for any id outside "0" to "3".
    /// </summary>
    public virtual string GetLeaveTypeName(string leaveTypeId)
    {
      string result = null;
      switch (leaveTypeId)
      {
        case "0":
          result = "Annual Leave";
          break;
        case "1":
          result = "Sick Leave";
          break;
        case "2":
          result = "Special Leave";
          break;
        case "3":
          result = "Flextime";
          break;
      }
      return result;
    }

    /// <summary>
    /// Keys are GUID strings without braces, compared with exact case. A brace-wrapped or
    /// lower-case form of the same GUID returns null.
    /// </summary>
    public virtual string GetFavoriteActivityTitle(string favoriteActivityId)
    {
      string result = null;
      switch (favoriteActivityId)
      {
        case "953A371B-FE52-4DDF-8E45-D28D0F283655":
          result = "Design";
          break;
        case "3C45740C-9611-47D4-B76F-DF259982DCB7":
          result = "Development";
          break;
        case "2A73623D-36F9-4BEF-9930-92B04095C0CF":
          result = "Documentation";
          break;
        case "4144A2ED-FEAB-4F9C-B340-3A3CFFB36A9E":
          result = "Test";
          break;
        case "DF0D42AE-BD09-4E38-9B7D-9BC77DC408F5":
          result = "Debugging";
          break;
        case "B731B24C-8C61-4CA2-9BEB-FCF223106A97":
          result = "Lunch";
          break;
        case "A4C71E9C-9E9C-44D0-8AD2-27C6D34931B7":
          result = "Email";
          break;
        case "455C913A-9AF4-4DA2-AD55-02F99CA6C705":
          result = "Design Meeting";
          break;
        case "F7EE2C9C-1849-40BD-8AAC-7AFED0AA1C89":
          result = "Project Meeting";
          break;
        case "4A8809E7-F4B2-4D26-A8DD-D6754AD46528":
          result = "Department Meeting";
          break;
        case "5F105C91-2692-43C1-9566-F3D99E55AB6D":
          result = "Break";
          break;
      }
      return result;
    }

    /// <summary>
    /// These keys include braces and have mixed-case groups, so the text must match exactly, braces
    /// included, or the lookup returns null.
    /// </summary>
    public virtual string GetSidePaneTabDescriptorTitle(string sidePaneTabDescriptorId)
    {
      string result = null;
      switch (sidePaneTabDescriptorId)
      {
        case "{58DC20AB-2E74-4bb8-9653-17F1B610D09C}":
          result = "Calendar";
          break;
        case "{98AFD8D3-53E0-4572-A222-C42C4FD0B563}":
          result = "Favorite Activities";
          break;
        case "{835C5C0A-0265-47a8-8648-D4308DFF7944}":
          result = "Recent Activities";
          break;
        case "{57C9ACE4-7519-4511-848E-647DBA392DC1}":
          result = "Favorite Reports";
          break;
      }
      return result;
    }

    /// <summary>
    /// Returns null for any TipDayOfWeek value not listed here, including values outside the seven
    /// days.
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
