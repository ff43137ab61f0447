/*
 * Supplies built-in English text for the model. The constructor fills a set of settable label
 * properties, and a group of lookup methods map string ids or a weekday value to display names
 * through exact-match switch statements. Most members are virtual, so a language-specific subclass
 * can replace individual labels or lookups while inheriting the rest. The lookups share no state
 * and can be called in any order. They differ on unknown input: the work-type lookup echoes the id
 * back, while the others return null.
 */
using System.Globalization;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Provides some default localization (English).
    /// </summary>
    public class DefaultLocalizationProvider : ILocalizationProvider
    {
        /// <summary>
        /// Every label property starts with its English value here, so a fresh instance can be used
        /// without further setup; callers or subclasses may overwrite any of them afterwards
        /// through the public setters.
        /// </summary>
        public DefaultLocalizationProvider()
        {
          LanguageCode = "EN";
          // A one-element array holding the same code as LanguageCode, so this provider advertises
          // exactly one language unless a caller or subclass assigns a different array.
          SupportedLanguageCodes = new string[] { "EN" };
          PersonDayUnitText = "PD";
          PublicHolidaysText = "Public holidays";
          YesText = "Yes";
          NoText = "No";

          DefaultActivityFlag1Name = "Reviewed";
          DefaultActivityFlag2Name = "Billed";

          DefaultDayFlag1Name = "Reviewed";
          DefaultDayFlag2Name = "Billed";

          DefaultCurrentProjectText = "<Default>";
        }

        public virtual string LanguageCode
        {
            get; set;
        }

        /// <summary>
        /// Unlike most members this property is not virtual, so a subclass cannot override it and
        /// can only assign a new array, for example from its own constructor.
        /// </summary>
        public  string[] SupportedLanguageCodes
        {
            get; set;
        }

        public virtual string PersonDayUnitText
        {
          get; set;
        }

        public virtual string PublicHolidaysText
        {
          get; set;
        }

        public virtual string YesText { get; set; }

        public virtual string NoText { get; set; }

        /// <summary>
        /// The activity flag names and the day flag names below start with the same two English
        /// words, but they are separate properties and can be changed independently.
        /// </summary>
        public virtual string DefaultActivityFlag1Name { get; set; }

        public virtual string DefaultActivityFlag2Name { get; set; }

        public virtual string DefaultDayFlag1Name { get; set; }

        public virtual string DefaultDayFlag2Name { get; set; }

        /// <summary>
        /// Also not virtual; its starting value is wrapped in angle brackets, which sets it apart
        /// from ordinary project names.
        /// </summary>
        public string DefaultCurrentProjectText { get; set; }
        
        /// <summary>
        /// Maps a numeric work type id, passed as a string, to its English name. Matching is exact
        /// and ordinal, so "58" gives "Annual Leave" but " 58" or "058" fall to the default branch.
        /// The case labels are not in numeric order, and the set of ids has gaps.
        /// </summary>
        public virtual string GetWorkTypeName(string workTypeId)
        {
            string localizedString = null;
            switch (workTypeId)
            {
                case "58":
                    localizedString = "Annual Leave";
                    break;
                case "55":
                    localizedString = "Appraisal Interview";
                    break;
                case "40":
                    localizedString = "Break";
                    break;
                case "52":
                    localizedString = "Chat";
                    break;
                case "38":
                    localizedString = "Conference";
                    break;
                case "4":
                    localizedString = "Cost and Effort Estimation";
                    break;
                case "19":
                    localizedString = "Customer Care";
                    break;
                case "43":
                    localizedString = "Debugging";
                    break;
                case "23":
                    localizedString = "Demo";
                    break;
                case "24":
                    localizedString = "Preparation Demo/Presentation";
                    break;
                case "20":
                    localizedString = "Department Meeting";
                    break;
                case "1":
                    localizedString = "Design";
                    break;
                case "3":
                    localizedString = "Development";
                    break;
                case "8":
                    localizedString = "Documentation";
                    break;
                case "33":
                    localizedString = "Drink";
                    break;
                case "25":
                    localizedString = "Mail";
                    break;
                case "2":
                    localizedString = "Evaluation";
                    break;
                case "37":
                    localizedString = "Fair";
                    break;
                case "61":
                    localizedString = "Flextime";
                    break;
                case "53":
                    localizedString = "Happy Hour";
                    break;
                case "49":
                    localizedString = "Integration";
                    break;
                case "29":
                    localizedString = "Installation";
                    break;
                case "47":
                    localizedString = "Applicant/Job Interview";
                    break;
                case "39":
                    localizedString = "Lunch";
                    break;
                case "48":
                    localizedString = "Move/Removal";
                    break;
                case "0":
                    localizedString = "Open";
                    break;
                case "50":
                    localizedString = "Organization";
                    break;
                case "57":
                    localizedString = "Planned Break";
                    break;
                case "35":
                    localizedString = "Process Improvement";
                    break;
                case "42":
                    localizedString = "Project Management";
                    break;
                case "12":
                    localizedString = "Review";
                    break;
                case "31":
                    localizedString = "Search";
                    break;
                case "59":
                    localizedString = "Sick Leave";
                    break;
                case "60":
                    localizedString = "Special Leave";
                    break;
                case "22":
                    localizedString = "Staff Meeting";
                    break;
                case "18":
                    localizedString = "Support";
                    break;
                case "44":
                    localizedString = "Surfing (business)";
                    break;
                case "45":
                    localizedString = "Surfing (private)";
                    break;
                case "51":
                    localizedString = "Team Meeting";
                    break;
                case "21":
                    localizedString = "Technical Meeting";
                    break;
                case "30":
                    localizedString = "Technical Problem";
                    break;
                case "14":
                    localizedString = "Test";
                    break;
                case "13":
                    localizedString = "Test Plan";
                    break;
                case "26":
                    localizedString = "Time Recording";
                    break;
                case "32":
                    localizedString = "Toilet";
                    break;
                case "34":
                    localizedString = "Training/Education";
                    break;
                case "56":
                    localizedString = "Trip/Travel";
                    break;
                case "46":
                    localizedString = "Workshop";
                    break;
                // An unrecognised id is returned unchanged, so "99" yields "99" and the caller
                // always gets some displayable text. A null id matches no case label, lands here,
                // and comes back as null.
                default:
                    localizedString = workTypeId;  // Unknown type.
                    break;

            }
            return localizedString;
        }

        /// <summary>
        /// Maps a collaboration type id to its English name. Ids "0" through "10" are listed, with
        /// "10" placed among the meeting entries rather than at the end.
        /// </summary>
        public virtual string GetCollaborationTypeName(string collaborationTypeId)
        {
          string localizedString = null;
          // Comparison is on the exact string, so "1" gives "Teamwork" while "01" matches nothing.
          switch (collaborationTypeId)
          {
            case "0":
              localizedString = "Individual Work";
              break;
            case "1":
              localizedString = "Teamwork";
              break;
            case "2":
              localizedString = "Scheduled Meeting";
              break;
            case "10":
              localizedString = "Impromptu Meeting";
              break;
            case "3":
              localizedString = "Impromptu Meeting (externally initiated)";
              break;
            case "4":
              localizedString = "Impromptu Meeting (self-initiated)";
              break;
            case "5":
              localizedString = "Telephone call (incoming)";
              break;
            case "6":
              localizedString = "Telephone call (outgoing)";
              break;
            case "7":
              localizedString = "Telephone call (someone else's phone)";
              break;
            case "8":
              localizedString = "Instant Messaging";
              break;
            case "9":
              localizedString = "Instant Messaging (incoming)";
              break;
            // Unlike GetWorkTypeName, an unknown id leaves the result null rather than echoing the
            // id, so callers must handle a null name.
            default:
              break;
          }
          return localizedString;
        }

        /// <summary>
        /// Maps leave type ids "0" to "3" to their names. These are the same English strings that
        /// GetWorkTypeName returns for ids "58" to "61", but they are keyed by a different
        /// numbering.
        /// </summary>
        public virtual string GetLeaveTypeName(string leaveTypeId)
        {
          // Hard-coded (hack).
          string localizedString = null;
          // There is no default branch, so any id outside "0" to "3", including null, returns
          // null.
          switch (leaveTypeId) 
          {
            case "0":
              localizedString = "Annual Leave";
              break;
            case "1":
              localizedString = "Sick Leave";
              break;
            case "2":
              localizedString = "Special Leave";
              break;
            case "3":
              localizedString = "Flextime";
              break;
          }
          return localizedString;
        }

        /// <summary>
        /// Looks up the title of a favorite activity by its GUID string. The keys are uppercase and
        /// written without braces, and the match is case-sensitive. A lowercase or braced form of
        /// the same GUID therefore returns null instead of a title.
        /// </summary>
        public virtual string GetFavoriteActivityTitle(string favoriteActivityId)
        {
          // Hard-coded (hack).
          string localizedString = null;
          // Eleven fixed ids are recognised; every other value, including null, falls through and
          // leaves the result null.
          switch (favoriteActivityId)
          {
            case "953A371B-FE52-4DDF-8E45-D28D0F283655":
              localizedString = "Design";
              break;
            case "3C45740C-9611-47D4-B76F-DF259982DCB7":
              localizedString = "Development";
              break;
            case "2A73623D-36F9-4BEF-9930-92B04095C0CF":
              localizedString = "Documentation";
              break;
            case "4144A2ED-FEAB-4F9C-B340-3A3CFFB36A9E":
              localizedString = "Test";
              break;
            case "DF0D42AE-BD09-4E38-9B7D-9BC77DC408F5":
              localizedString = "Debugging";
              break;
            case "B731B24C-8C61-4CA2-9BEB-FCF223106A97":
              localizedString = "Lunch";
              break;
            case "A4C71E9C-9E9C-44D0-8AD2-27C6D34931B7":
              localizedString = "Email";
              break;
            case "455C913A-9AF4-4DA2-AD55-02F99CA6C705":
              localizedString = "Design Meeting";
              break;
            case "F7EE2C9C-1849-40BD-8AAC-7AFED0AA1C89":
              localizedString = "Project Meeting";
              break;
            case "4A8809E7-F4B2-4D26-A8DD-D6754AD46528":
              localizedString = "Department Meeting";
              break;
            case "5F105C91-2692-43C1-9566-F3D99E55AB6D":
              localizedString = "Break";
              break;
          }
          return localizedString;
        }

        /// <summary>
        /// Looks up a side pane tab title by its descriptor id. Unlike the favorite activity keys,
        /// these ids include curly braces and mixed-case hex digits, and the comparison is exact. A
        /// caller must pass the id in exactly that form, braces and letter case included, to get a
        /// title.
        /// </summary>
        public virtual string GetSidePaneTabDescriptorTitle(string sidePaneTabDescriptorId)
        {
          // Hard-coded (hack).
          string localizedString = null;
          // Only three descriptor ids are known; any other string returns null.
          switch (sidePaneTabDescriptorId)
          {
            case "{58DC20AB-2E74-4bb8-9653-17F1B610D09C}":
              localizedString = "Calendar";
              break;
            case "{98AFD8D3-53E0-4572-A222-C42C4FD0B563}":
              localizedString = "Favorite Activities";
              break;
            case "{835C5C0A-0265-47a8-8648-D4308DFF7944}":
              localizedString = "Recent Activities";
              break;
          }
          return localizedString;
        }

       /// <summary>
       /// Converts a TipDayOfWeek value to its English weekday name by switching on the enum member
       /// rather than on a string.
       /// </summary>
       public virtual string GetWeekdayName(TipDayOfWeek tipDayOfWeek)
       {
          string weekdayName = null;
          // Only the seven named days are handled. A TipDayOfWeek value that is not one of these
          // members, such as one produced by casting an arbitrary integer, matches no case and
          // leaves the name null.
          switch (tipDayOfWeek)
          {
            case TipDayOfWeek.Monday:
              weekdayName = "Monday";
              break;
            case TipDayOfWeek.Tuesday:
              weekdayName = "Tuesday";
              break;
            case TipDayOfWeek.Wednesday:
              weekdayName = "Wednesday";
              break;
            case TipDayOfWeek.Thursday:
              weekdayName = "Thursday";
              break;
            case TipDayOfWeek.Friday:
              weekdayName = "Friday";
              break;
            case TipDayOfWeek.Saturday:
              weekdayName = "Saturday";
              break;
            case TipDayOfWeek.Sunday:
              weekdayName = "Sunday";
              break;
          } // switch
          // No fallback text is supplied, so callers that display the result must be prepared for
          // null.
          return weekdayName;
        }
    }
}
