/*
 * Declares the day-view side pane as a list map of tab descriptors, made through
 * CreateSidePaneTabDescriptor. A version number, a product code and the last UTC modification time
 * come with it.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IDayViewSidePaneDescriptor interface
	// -----------------------------------------------------------------------------------------------

	public interface IDayViewSidePaneDescriptor : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IListMapModelItem<IDayViewSidePaneTabDescriptor> SidePaneTabDescriptors { get; }
		IDayViewSidePaneTabDescriptor CreateSidePaneTabDescriptor();

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }

		DateTime ModificationDateUtc { get; }
	}
}
