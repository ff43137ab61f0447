/*
 * Exposes the current culture's time separator, read anew on every access, for joining normalized
 * time groups.
 */
using System.Globalization;

namespace FenteNor.Cafe.DataTypes
{
    public static class TimeFormatExtensions
    {
        public static string TimeSeparator
        {
            get
            {
                return CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
            }
        }
    }
}
