/*
 * A named group of report users, held as references that CreateReportUserReference makes from a
 * user id. IsAllUsersGroup is read-only, and ILatteLocalizationProvider supplies a text for the
 * all-users group name.
 */
using FenteNor.Cafe.Model;
using System.ComponentModel;
using System;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportUserGroup interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportUserGroup : IListModelItem, IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// --------------------------------------------------------------------------------------
		// Properties

		string Name { get; set; }

		bool IsAllUsersGroup { get; }

		IListMapModelItem<IReportUserReference> ReportUserReferences { get; }
		IReportUserReference CreateReportUserReference(string id);

		DateTime ModificationDateUtc { get; set; }
	}
}
