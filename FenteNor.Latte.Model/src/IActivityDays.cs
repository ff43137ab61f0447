/*
 * Declares the collection of activity days, found either by date or by string id; the two
 * conversion methods translate between these keys. With createIfNull left false a lookup may find
 * no day, while true asks for one to be made. A day can be removed, or unloaded with a bool
 * result.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IActivityDays interface
	// -----------------------------------------------------------------------------------------------

	public interface IActivityDays : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IActivityDay CreateOrGetActivityDay(DateTime date, bool createIfNull = false);
		IActivityDay CreateOrGetActivityDay(string id, bool createIfNull = false);

		void RemoveActivityDay(IActivityDay activityDay);

		bool UnloadActivityDay(IActivityDay activityDay);

		string ConvertDateToActivityDayId(DateTime date);
		DateTime ConvertActivityDayIdToDate(string activityDayId);

		DateTime DateOfFirstActivityDay { get; }
		DateTime DateOfLastActivityDay { get; }
	}
}
