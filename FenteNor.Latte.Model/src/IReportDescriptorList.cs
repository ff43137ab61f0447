/*
 * Declares a list map of report descriptors with two factories, one for a report entry and one for
 * a separator. A version number, a product code, a minimum compatible version number and the last
 * UTC modification time come with it. Each report-view tab holds one such list.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportDescriptorList interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportDescriptorList : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		IListMapModelItem<IReportDescriptor> ReportDescriptors { get; }

		IReportDescriptor CreateReportDescriptor();
		IReportDescriptor CreateSeparator();

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
		IModelVersionNumber MinimumCompatibleVersionNumber { get; set; }

		DateTime ModificationDateUtc { get; }
	}
}
