/*
 * A named group of preference entries. CreateEntry makes an entry for an id with a DataType, which
 * is String when none is given.
 */
using System.ComponentModel;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IUserPreferencesSection interface
	// -----------------------------------------------------------------------------------------------

	public interface IUserPreferencesSection : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IListMapModelItem<IUserPreferencesEntry> Entries { get; }

		IUserPreferencesEntry CreateEntry(string id, DataType dataType = DataType.String);
	}
}
