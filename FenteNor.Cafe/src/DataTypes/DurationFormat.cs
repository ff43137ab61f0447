/*
 * Bit flags for which units a duration shows, whether a unit label and metric time are used, and
 * how it is rounded.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
    [Flags]
    public enum DurationFormat
    {
        Unspecified = 0x0000,
        IncludePersonDays = 0x0001,
        IncludeHours = 0x0002,
        IncludeMinutes = 0x0004,
        IncludeSeconds = 0x0008,
        MetricTime = 0x0010,
        DisplayUnit = 0x0020,
        RoundOff = 0x0040,
        Round = 0x0080,
        RoundUp = 0x0100,
        RoundNextBiggerUnit = 0x0200,
        RoundNextQuarterInterval = 0x0400,
        RoundNextHalfInterval = 0x0800,
        RoundNextTenthInterval = 0x1000,
        /// <summary>
        /// OptionStandard is 0x0246: hours, minutes, RoundOff and RoundNextBiggerUnit.
        /// OptionStandardMetric adds MetricTime, giving 0x0256.
        /// </summary>
        OptionStandard = (RoundNextBiggerUnit | RoundOff | IncludeMinutes | IncludeHours),
        OptionStandardMetric = (RoundNextBiggerUnit | RoundOff | IncludeMinutes | IncludeHours | MetricTime)
    }
}
