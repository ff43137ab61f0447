/*
 * A report user with a name, the full path name of a data folder and a UTC modification date.
 * Groups refer to users through IReportUserReference.
 */
using FenteNor.Cafe.Model;
using System.ComponentModel;
using System;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportUser interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportUser : IListModelItem, IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// --------------------------------------------------------------------------------------
		// Properties

		string Name { get; set; }

		string DataFolderFullPathName { get; set; }

		DateTime ModificationDateUtc { get; set; }
	}
}
