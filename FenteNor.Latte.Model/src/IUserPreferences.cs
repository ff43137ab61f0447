/*
 * Declares user preferences stored as sections of typed entries, read and written by section id
 * and entry id. On top of that sit typed convenience properties for language, theme, formats,
 * person-day length, time adjustment and the category long-name separator. A version number and a
 * product code are kept with the preferences.
 */
using System.ComponentModel;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IUserPreferences interface
	// -----------------------------------------------------------------------------------------------

	public interface IUserPreferences : IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		IListMapModelItem<IUserPreferencesSection> Sections { get; }
		IUserPreferencesSection CreateSection(string id);

		// ----- Key access -----

		string GetStringValue(string sectionId, string entryId, string defaultValue = null);
		void SetStringValue(string sectionId, string entryId, string value);

		int GetIntegerValue(string sectionId, string entryId, int defaultValue = 0);
		void SetIntegerValue(string sectionId, string entryId, int value);

		void RemoveEntry(string sectionId, string entryId);

		// ----- Convenience properties (in addition to key access) -----

		// ----- General -----

		string LanguageCode { get; set; }

		// ----- Appearance -----

		string ThemeBackground { get; set; }

		// ----- Units and formats -----

		DateFormat DateFormat { get; set; }
		TimeFormat TimeFormat { get; set; }
		DurationFormat DurationFormat { get; set; }
		CurrencyFormat CurrencyFormat { get; set; }

		/// <summary>
		/// The length of a person-day is given in minutes, so an eight-hour day is 480.
		/// </summary>
		int PersonDayInMinutes { get; set; }

		TimeAdjustmentMode TimeAdjustmentMode { get; set; }

		// ----- Category/project -----

		string CategoryLongNameSeparator { get; set; }

		// ----- Updates -----

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
	}
}
