/*
 * Bit flags selecting time precision, clock style and leading zeros; the Option members bundle
 * common combinations.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
    [Flags]
    public enum TimeFormat
    {
        Unspecified = 0,
        SystemLong = 0x0001,
        IncludeHoursMinutes = 0x0002,
        IncludeHoursMinutesSeconds = 0x0004,
        TwentyFourHours = 0x0008,
        TwelveHours = 0x0010,
        TwelveHoursAmPm = 0x0020,
        ShowLeadingZero = 0x0040,
        SystemShort = 0x0080,
        /// <summary>
        /// OptionStandard is 0x004A and OptionFull is 0x004C; they differ only in the precision
        /// bit.
        /// </summary>
        OptionStandard = (IncludeHoursMinutes | TwentyFourHours | ShowLeadingZero), // e.g. "09:05"
        OptionFull = (IncludeHoursMinutesSeconds | TwentyFourHours | ShowLeadingZero) // e.g. "09:05:03"
    }
}
