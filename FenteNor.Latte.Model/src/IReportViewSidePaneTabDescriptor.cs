/*
 * One report-view side-pane tab: a title, a report descriptor list that is set or made by its
 * factory, visibility, expanded state and an icon mode. It has no current-project or tray-menu
 * settings, unlike the day-view tab.
 */
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportViewSidePaneTabDescriptor interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportViewSidePaneTabDescriptor : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		string Title { get; set; }

		IReportDescriptorList ReportDescriptorList { get; set; }
		IReportDescriptorList CreateReportDescriptorList();

		bool IsVisible { get; set; }
		bool IsExpanded { get; set; }

		// ----- Icon -----

		SidePaneTabDescriptorIconMode IconMode { get; set; }
	}
}
