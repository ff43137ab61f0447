using FenteNor.Cafe.Model;
using System.ComponentModel;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportUserReference interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportUserReference : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// --------------------------------------------------------------------------------------
		// Properties

		IReportUser ReportUser { get; }
	}
}
