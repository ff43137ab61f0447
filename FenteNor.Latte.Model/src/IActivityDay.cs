/*
 * Declares the activities recorded on one date. They are kept in a list map, with CreateActivity
 * as the factory for new entries. The day also carries a read-only chargeable-duration total, a
 * version number and the last UTC modification time.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IActivityDay interface
	// -----------------------------------------------------------------------------------------------

	public interface IActivityDay : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		DateTime Date { get; }

		IListMapModelItem<IActivity> Activities { get; }

		IActivity CreateActivity();

		TimeSpan ChargeableDuration { get; }

		IModelVersionNumber VersionNumber { get; set; }

		DateTime ModificationDateUtc { get; }
	}
}
