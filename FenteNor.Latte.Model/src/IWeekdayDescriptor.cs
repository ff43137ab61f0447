/*
 * Planned working time for one weekday, keyed by a read-only TipDayOfWeek. It holds the planned
 * working minutes and a break given as start and end times of day.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IWeekdayDescriptor interface
	// -----------------------------------------------------------------------------------------------

	public interface IWeekdayDescriptor : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		TipDayOfWeek DayOfWeek { get; }

		int PlannedWorkingMinutes { get; set; }

		TimeSpan PlannedBreakStartTime { get; set; }
		TimeSpan PlannedBreakEndTime { get; set; }
	}
}
