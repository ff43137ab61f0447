/*
 * An activity's reference to a person, made by IActivity.CreatePersonId from an id, with the
 * resolved Person exposed read-only.
 */
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IPersonId interface
	// -----------------------------------------------------------------------------------------------

	public interface IPersonId : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IPerson Person { get; }
	}
}
