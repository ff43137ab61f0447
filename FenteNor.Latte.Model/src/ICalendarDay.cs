/*
 * Declares calendar data for one date, kept apart from its activities. It holds a comment, holiday
 * details with localizable names and descriptions, and leave-day details with a leave type, an
 * annual-leave year and a comment. Two flags complete it.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ICalendarDay interface
	// -----------------------------------------------------------------------------------------------

	public interface ICalendarDay : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		DateTime Date { get; }
		int DayOfYear { get; }

		string Comment { get; set; }

		// Holidays

		bool IsHoliday { get; set; }

		/// <summary>
		/// Each localizable set has a plain read-only string companion, HolidayName and
		/// HolidayDescription.
		/// </summary>
		IModelLocalizableString HolidayNames { get; }
		string HolidayName { get; }

		IModelLocalizableString HolidayDescriptions { get; }
		string HolidayDescription { get; }

		/// <summary>
		/// Holiday and leave durations pair an integer amount with a TipDayDurationUnit, so the
		/// number is read only together with its unit.
		/// </summary>
		TipDayDurationUnit HolidayDurationUnit { get; set; }
		int HolidayDuration { get; set; }

		// Leave day

		bool IsLeaveDay { get; set; }

		string LeaveTypeId { get; set; }
		ILeaveType LeaveType { get; set; }

		int AnnualLeaveYear { get; set; }

		string LeaveComment { get; set; }

		TipDayDurationUnit LeaveDayDurationUnit { get; set; }
		int LeaveDayDuration { get; set; }

		// Flags

		LatteFlagState Flag1 { get; set; }
		LatteFlagState Flag2 { get; set; }
	}
}
