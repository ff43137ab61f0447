/*
 * Declares one day-view side-pane tab: its title, kind, visibility, expanded state and icon mode,
 * an optional favorite activity list, and tray-menu options. The tab can also be tied to a current
 * project, set by id or by object. That project is shown through CurrentProjectDisplayText and can
 * be added to the title through AddCurrentProjectToTitle.
 */
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IDayViewSidePaneTabDescriptor interface
	// -----------------------------------------------------------------------------------------------

	public interface IDayViewSidePaneTabDescriptor : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		string Title { get; set; }

		IFavoriteActivityList FavoriteActivityList { get; set; }
		IFavoriteActivityList CreateFavoriteActivityList();

		DayViewSidePaneTabDescriptorKind Kind { get; set; }

		bool IsVisible { get; set; }
		bool IsExpanded { get; set; }

		// ----- Current project -----

		bool EnableCurrentProject { get; set; }

		string CurrentProjectId { get; set; }
		IProject CurrentProject { get; set; }
		string CurrentProjectDisplayText { get; }

		bool AddCurrentProjectToTitle { get; set; }

		// ----- Icon -----

		SidePaneTabDescriptorIconMode IconMode { get; set; }

		// ----- Tray icon menu -----

		bool ShowInTrayMenu { get; set; }
		bool ShowAsTraySubMenu { get; set; }
		int MaxCount { get; set; }
	}
}
