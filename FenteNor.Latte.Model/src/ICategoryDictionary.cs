/*
 * Declares the holder of all category lists: work types, projects, collaboration types, persons,
 * leave types and hourly rates, each a typed list map with its own Create factory. GetCategories
 * takes a LatteItemKind and returns the matching list untyped. A version number, a product code
 * and a minimum compatible version number are kept with the dictionary.
 */
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ICategoryDictionary interface
	// -----------------------------------------------------------------------------------------------

	public interface ICategoryDictionary : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IListMapModelItem<IWorkType> WorkTypes { get; }
		IWorkType CreateWorkType();

		IListMapModelItem<IProject> Projects { get; }
		IProject CreateProject();

		IListMapModelItem<ICollaborationType> CollaborationTypes { get; }
		ICollaborationType CreateCollaborationType();

		IListMapModelItem<IPerson> Persons { get; }
		IPerson CreatePerson();

		IListMapModelItem<ILeaveType> LeaveTypes { get; }
		ILeaveType CreateLeaveType();

		IListMapModelItem<IHourlyRate> HourlyRates { get; }
		IHourlyRate CreateHourlyRate();

		IListMapModelItem GetCategories(LatteItemKind itemKind);

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
		IModelVersionNumber MinimumCompatibleVersionNumber { get; set; }
	}
}
