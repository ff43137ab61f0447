/*
 * One entry in a report list, with a title, an icon name and a report user group given by id or
 * object. IReportDescriptorList.CreateSeparator also returns this type.
 */
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportDescriptor interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportDescriptor : IListModelItem, IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		string Title { get; set; }

		string ReportUserGroupId { get; set; }
		IReportUserGroup ReportUserGroup { get; set; }

		string IconName { get; set; }
	}
}
