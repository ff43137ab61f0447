/*
 * Declares the root model, which joins user preferences, localization, the category dictionary,
 * activity and calendar days, weekday descriptors, the day and report side panes, report
 * configuration and draft items. Most parts come as a settable property paired with a separate
 * Create method, several of which take an initialize flag. GetDay combines an activity day and a
 * calendar day for one date, with flags choosing which of them to fetch and whether to create a
 * missing one.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ILatteModel interface
	// -----------------------------------------------------------------------------------------------

	public interface ILatteModel : IModel, IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IUserPreferences UserPreferences { get; set; }
		IUserPreferences CreateUserPreferences(bool initialize);

		ILatteLocalizationProvider LocalizationProvider { get; set; }

		ICategoryDictionary CategoryDictionary { get; set; }
		ICategoryDictionary CreateCategoryDictionary(bool initialize);
		bool IsSharedCategoryDictionary { get; }

		IActivityDays ActivityDays { get; }
		ICalendarDays CalendarDays { get; }

		IDay GetDay(DateTime date, bool getActivityDay = true, bool getCalendarDay = true, bool createActivityDayIfNull = false, bool createCalendarDayIfNull = false);

		IWeekdayDescriptor GetWeekdayDescriptor(TipDayOfWeek dayOfWeek);
		/// <summary>
		/// CreateAndAddWeekdayDescriptors reports its outcome as a bool, and GetWeekdayDescriptor
		/// looks up a descriptor by TipDayOfWeek.
		/// </summary>
		bool CreateAndAddWeekdayDescriptors();

		IDayViewSidePaneDescriptor DayViewSidePaneDescriptor { get; set; }
		IDayViewSidePaneDescriptor CreateDayViewSidePaneDescriptor(bool initialize);

		IReportViewSidePaneDescriptor ReportViewSidePaneDescriptor { get; set; }
		IReportViewSidePaneDescriptor CreateReportViewSidePaneDescriptor( bool initialize );

		IReportConfiguration ReportConfiguration { get; set; }
		IReportConfiguration CreateReportConfiguration( bool initialize = true );

		// ----- Draft item repository -----

		IDraftItemRepository DraftItemRepository { get; set; }
		IDraftItemRepository CreateDraftItemRepository();

		bool AutoDeleteEmptyParentFolders { get; set; }

		TipProductCode ProductCode { get; set; }
	}
}
