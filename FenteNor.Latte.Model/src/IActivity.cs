/*
 * Declares one activity: its start, end and duration, the project, work type, collaboration type
 * and persons it involves, two flags, a title, a comment and fixed-cost figures. EntryType, an
 * ActivityEntryType, tells which of the time or cost fields apply, and ClearPropertiesByEntryType
 * is declared alongside it. Most links come as an id, the resolved object and a read-only display
 * text. Persons are held as IPersonId entries made by CreatePersonId.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IActivity interface
	// -----------------------------------------------------------------------------------------------

	public interface IActivity : IListModelItem, IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		int Index { get; set; }

		DateTime? StartTime { get; set; }

		string StartTimeDisplayText { get; }

		DateTime? EndTime { get; set; }

		string EndTimeDisplayText { get; }

		string TimeDisplayText { get; }

		TimeSpan? Duration { get; set; }

		string DurationDisplayText { get; }

		bool HasNewDay { get; }

		string ProjectId { get; set; }

		IProject Project { get; set; }

		string ProjectDisplayText { get; }

		string WorkTypeId { get; set; }

		IWorkType WorkType { get; set; }

		string WorkTypeDisplayText { get; }

		string CollaborationTypeId { get; set; }

		ICollaborationType CollaborationType { get; set; }

		string CollaborationTypeDisplayText { get; }

		IListMapModelItem<IPersonId> PersonIds { get; }

		string PersonsDisplayText { get; }

		IPersonId CreatePersonId(string id);

		LatteFlagState Flag1 { get; set; }

		LatteFlagState Flag2 { get; set; }

		string Title { get; set; }

		string Comment { get; set; }

		/// <summary>
		/// Amounts are held as integers in cents and hundredths, so 1250 cents stands for 12.50 and
		/// a quantity of 150 hundredths for 1.5.
		/// </summary>
		int? FixedCostCents { get; set; }

		string FixedCostCurrencySymbol { get; set; }

		int? FixedCostQuantityHundredths { get; set; }

		string FixedCostQuantityUnit { get; set; }

		ActivityEntryType EntryType { get; set; }

		void ClearPropertiesByEntryType();

		DateTime ModificationDateUtc { get; set; }
	}
}
