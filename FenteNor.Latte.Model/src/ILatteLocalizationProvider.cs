/*
 * Extends the base localization provider with a current language code and the supported codes. It
 * adds settable texts for units, holidays, yes and no, default flag names, the default
 * current-project text and the all-users group name. It also provides lookups that return display
 * names by id for work, collaboration and leave types, favorite activities and side-pane tabs,
 * plus weekday names by TipDayOfWeek.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ILatteLocalizationProvider interface
	// -----------------------------------------------------------------------------------------------

	public interface ILatteLocalizationProvider : ILocalizationProvider
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		string LanguageCode { get; set; }
		/// <summary>
		/// SupportedLanguageCodes is a read-only array, while LanguageCode can be set;
		/// IUserPreferences has its own separate LanguageCode.
		/// </summary>
		string[] SupportedLanguageCodes { get; }

		// ----- Units and formats -----

		string PersonDayUnitText { get; set; }

		// ----- Calendar -----

		string PublicHolidaysText { get; set; }

		// ----- Default values -----

		string YesText { get; set; }
		string NoText { get; set; }

		string DefaultActivityFlag1Name { get; set; }
		string DefaultActivityFlag2Name { get; set; }

		string DefaultDayFlag1Name { get; set; }
		string DefaultDayFlag2Name { get; set; }

		string DefaultCurrentProjectText { get; set; }

		string AllUsersReportUserGroupName { get; set; }

		// ---------------------------------------------------------------------------------------
		// Methods

		// ----- A work type, etc. -----

		string GetWorkTypeName(string workTypeId);
		string GetCollaborationTypeName( string collaborationTypeId );

		string GetLeaveTypeName(string leaveTypeId);

		// ----- The name of a favorite activity -----

		string GetFavoriteActivityTitle(string favoriteActivityId);

		// ----- The name of a side-pane tab -----

		string GetSidePaneTabDescriptorTitle(string sidePaneTabDescriptorId);

		// ----- Day of the week -----

		string GetWeekdayName(TipDayOfWeek tipDayOfWeek);
	}
}
