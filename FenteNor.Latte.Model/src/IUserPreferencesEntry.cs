/*
 * A single preference entry that holds its value as a plain object together with a DataType
 * recording the type of that value.
 */
using System.ComponentModel;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IUserPreferencesEntry interface
	// -----------------------------------------------------------------------------------------------

	public interface IUserPreferencesEntry : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		object Value { get; set; }
		DataType DataType { get; set; }
	}
}
