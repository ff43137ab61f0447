/*
 * Declares a list of favorite activities with two factories, one for an activity and one for a
 * separator. A version number, a product code and the last UTC modification time are kept with the
 * list.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IFavoriteActivityList interface
	// -----------------------------------------------------------------------------------------------

	public interface IFavoriteActivityList : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		IListMapModelItem<IFavoriteActivity> FavoriteActivities { get; }
		IFavoriteActivity CreateFavoriteActivity();
		/// <summary>
		/// A separator has the same IFavoriteActivity type as an activity and is told apart by
		/// IsSeparator.
		/// </summary>
		IFavoriteActivity CreateSeparator();

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }

		DateTime ModificationDateUtc { get; }
	}
}
