/*
 * Declares one year's calendar days, held in a list map with CreateCalendarDay as the factory,
 * plus the version number, product code and minimum compatible version number kept with that year.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ICalendarYear interface
	// -----------------------------------------------------------------------------------------------

	public interface ICalendarYear : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		int Year { get; }

		IListMapModelItem<ICalendarDay> CalendarYearDays { get; }

		ICalendarDay CreateCalendarDay(DateTime date);

		// ProductCode, MinimumCompatibleVersionNumber

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
		IModelVersionNumber MinimumCompatibleVersionNumber { get; set; }
	}
}
