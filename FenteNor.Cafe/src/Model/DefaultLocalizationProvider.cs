using System;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// The default localization provider calculates quarter and half-year information for standard calendar
	/// localization in european countries.
	/// </summary>
	public class DefaultLocalizationProvider : ILocalizationProvider
	{
		/// <summary>
		/// Provides the quarter name (in the language of the locale the localization provider provides localizations for)
		/// for a given date.
		/// </summary>
		/// <param name="date">
		/// The date query quarter name information for.
		/// </param>
		/// <returns>
		/// The quarter name of the given date.
		/// </returns>
		public string GetQuarterName(DateTime date)
		{
			// count quarters and define name!
			string result = null;
			int month = date.Month;
			// Calendar quarters: months 1 to 3, 4 to 6, 7 to 9 and 10 to 12; for example 15 May
			// gives "2nd Quarter". The names are fixed English strings.
			if (month <= 3)
			{
				result = "1st Quarter";
			}
			else if (month <= 6)
			{
				result = "2nd Quarter";
			}
			else if (month <= 9)
			{
				result = "3rd Quarter";
			}
			else
			{
				result = "4th Quarter";
			}

			return result;
		}

		/// <summary>
		/// Provides the half-year name (in the language of the locale the localization provider provides localizations for)
		/// for a given date.
		/// </summary>
		/// <param name="date">
		/// The date query half-year name information for.
		/// </param>
		/// <returns>
		/// The half-year name of the given date.
		/// </returns>
		public string GetHalfYearName(DateTime date)
		{
			int month = date.Month;

			// Months 1 to 6 give the first half, 7 to 12 the second; for example 30 June gives
			// "1st Half-year".
			if (month > 6)
			{
				return "2nd Half-year";
			}
			else
			{
				return "1st Half-year";
			}
		}
	}
}
