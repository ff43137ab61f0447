/*
 * Turns a date into display text for one DateFormat value. Most formats follow the current
 * culture, while Sortable, Year4DotMonth2DotDay2 and Year use fixed invariant patterns, and the
 * quarter and half-year names come from the localization provider.
 */
using System;
using System.Globalization;

using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.DataTypes
{
    /// <summary>
    /// Formats dates as display texts in the current culture, chosen by DateFormat.
    /// </summary>
    public static class DateUtil
    {
        /// <summary>
        /// The quarter and half-year formats take their names from the localization provider;
        /// without one they are not available and give the sortable date.
        /// </summary>
        public static string ToDisplayText(DateTime date, DateFormat dateFormat, ILocalizationProvider localizationProvider)
        {
            DateTimeFormatInfo formatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            // The culture's date separator is put between the parts, so 5 March 2024 as
            // ShortDayMonth gives 05/03 under a slash culture.
            string separator = formatInfo.DateSeparator;
            switch (dateFormat)
            {
                case DateFormat.SystemLong:
                    return date.ToLongDateString();
                case DateFormat.ShortDayMonth:
                    return date.ToString("dd" + separator + "MM");
                case DateFormat.ShortMonthDay:
                    return date.ToString("MM" + separator + "dd");
                case DateFormat.ShortYearMonthDay:
                    return date.ToString("yy" + separator + "MM" + separator + "dd");
                case DateFormat.Sortable:
                    // Invariant, so the result is 2024-03-05 under every culture.
                    return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                case DateFormat.Year4DotMonth2DotDay2:
                    return date.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
                case DateFormat.MonthName:
                    // The full month name in the current culture, without day or year.
                    return formatInfo.GetMonthName(date.Month);
                case DateFormat.QuarterNameAndYear:
                    // Without a provider the call falls back to Sortable, which returns at once,
                    // so the recursion stops after one step.
                    return localizationProvider != null
                        ? localizationProvider.GetQuarterName(date) + " " + date.Year
                        : ToDisplayText(date, DateFormat.Sortable, null);
                case DateFormat.HalfYearNameAndYear:
                    return localizationProvider != null
                        ? localizationProvider.GetHalfYearName(date) + " " + date.Year
                        : ToDisplayText(date, DateFormat.Sortable, null);
                case DateFormat.Year:
                    return date.Year.ToString(CultureInfo.InvariantCulture);
                // Any other DateFormat value gets the culture's short date.
                default:
                    return date.ToShortDateString();
            }
        }
    }
}
