/*
 * Declares the report-view side pane as a list map of tab descriptors with a factory, a version
 * number, a product code and the last UTC modification time. Unlike the day-view descriptor, it
 * extends none of the model interfaces.
 */
using System;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportViewSidePaneDescriptor interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportViewSidePaneDescriptor
	{
		IListMapModelItem<IReportViewSidePaneTabDescriptor> SidePaneTabDescriptors { get; }
		IReportViewSidePaneTabDescriptor CreateSidePaneTabDescriptor();

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }

		DateTime ModificationDateUtc { get; }
	}
}
