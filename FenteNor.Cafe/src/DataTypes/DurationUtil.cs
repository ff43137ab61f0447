/*
 * Turns a TimeSpan into display text made of person-days, hours, minutes and seconds, as the
 * DurationFormat flags choose, and can write the rounded duration back through the ref parameter.
 * ToDisplayText works on one whole-second count with the sign removed. The smallest included unit
 * first adds its rounding offset; then each unit, from days down to seconds, takes its share and
 * passes the rest on. A rounded unit that reaches its limit carries back up the chain. With
 * MetricTime the smallest unit becomes hundredths of the next larger included unit, and
 * GetDecimalSeparator supplies the culture's separator for those hundredths.
 */
using System;
using System.Globalization;

namespace FenteNor.Cafe.DataTypes
{
    public static class DurationUtil
    {
        /// <summary>
        /// personDayInMinutes is the length of one day unit, for example 480 for an eight-hour day.
        /// Every day, day-interval and carry step divides by it or compares with it, so with
        /// IncludePersonDays a zero throws DivideByZeroException. timeSpan is replaced by the
        /// rounded duration only when roundingFeedback is true; otherwise the ref argument keeps
        /// its value.
        /// </summary>
        public static string ToDisplayText(
            ref TimeSpan timeSpan,
            DurationFormat durationFormat, int personDayInMinutes, string personDayUnitText, bool roundingFeedback = false
        )
        {
            // The empty string means nothing has been written yet; the display steps test it to
            // pick a leading separator and to decide whether a zero unit may be left out.
            string durationDisplayText = "";
            // Convert.ToInt32 rounds to the nearest whole second with halves going to even, so 1.5
            // s gives 2 and 2.5 s also gives 2. A span longer than int.MaxValue seconds, about 68
            // years, throws OverflowException.
            int totalSeconds = Convert.ToInt32(timeSpan.TotalSeconds);
            bool hasNegativeSign = false;
            // All rounding works on the magnitude and the sign is added back only at the end, so
            // -90 min rounds exactly like 90 min.
            if (totalSeconds < 0)
            {
                totalSeconds *= -1;
                hasNegativeSign = true;
            }
            // Days
            int days = 0;
            if (durationFormat.HasFlag(DurationFormat.IncludePersonDays))
            {
                // Days are rounded only when they are the smallest unit, that is without hours and
                // without RoundOff. Round adds half a day minus one second and RoundUp a whole day
                // minus one, so the truncating division below rounds. With a 480-minute day, 5 h =
                // 18000 s plus 14399 gives 32399 s, which Round turns into 1 day.
                if (durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit) &&
                    !durationFormat.HasFlag(DurationFormat.IncludeHours) &&
                    !durationFormat.HasFlag(DurationFormat.RoundOff)
                )
                {
                    if (durationFormat.HasFlag(DurationFormat.Round))
                    {
                        totalSeconds += (personDayInMinutes * 30) - 1;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundUp))
                    {
                        totalSeconds += (personDayInMinutes * 60) - 1;
                    }
                }
                // Days count whole person days, not 24-hour days, and their seconds are removed so
                // the smaller units only see the remainder.
                days = totalSeconds / (personDayInMinutes * 60);
                totalSeconds -= days * personDayInMinutes * 60;
            }
            // Hours
            int hours = 0;
            int hoursRounded = 0;
            if (durationFormat.HasFlag(DurationFormat.IncludeHours))
            {
                if (!durationFormat.HasFlag(DurationFormat.IncludeMinutes))
                {
                    // Hours are the smallest unit here, so the offset added is one rounding step
                    // minus one second, and the truncation below then rounds up. For example, a
                    // 480-minute day with RoundNextQuarterInterval and RoundUp adds 28800 /
                    // 4 - 1 = 7199 s, a two-hour step.
                    if (durationFormat.HasFlag(DurationFormat.Round))
                    {
                        // Round adds half a step minus one second: a tenth of a 480-minute day is
                        // 2880 s, so 1439 s is added. MetricTime steps by a hundredth of the day,
                        // and with no interval flag the step is one hour, adding 1799 s.
                        if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 20) - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 8) - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 4) - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.MetricTime))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 200) - 1;
                        }
                        else
                        {
                            totalSeconds += 1800 - 1;
                        }
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundUp))
                    {
                        // RoundUp adds a whole step minus one second, so any part of a step pushes
                        // the value to the next step; with a 480-minute day a tenth step adds 2879
                        // s.
                        if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 10) - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 4) - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 2) - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.MetricTime))
                        {
                            totalSeconds += ((personDayInMinutes * 60) / 100) - 1;
                        }
                        else
                        {
                            totalSeconds += 3600 - 1;
                        }
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundOff) && !durationFormat.HasFlag(DurationFormat.MetricTime))
                    {
                        // Drops the minutes and seconds that are left, so the hours are cut
                        // off rather than rounded up.
                        totalSeconds -= totalSeconds % 3600;
                    }
                }
                // With minutes following, or with RoundNextBiggerUnit, whole hours are taken;
                // otherwise the value is cut to a multiple of the day interval. When none of these
                // flags is set, hoursRounded stays 0.
                if (durationFormat.HasFlag(DurationFormat.IncludeMinutes) || 
                    durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit)
                )
                {
                    hoursRounded = totalSeconds / 3600;
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                {
                    // divisionSize is in minutes: the seconds are cut to whole intervals and then
                    // to whole hours. With a 480-minute day the quarter interval is 120 min, so
                    // 2.5 h = 9000 s plus the 7199 s RoundUp offset is 16199 s, that is 269 min,
                    // then 240 min, then 4 h.
                    int divisionSize = personDayInMinutes / 10;
                    hoursRounded = (totalSeconds / 60 / divisionSize * divisionSize) / 60;
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                {
                    int divisionSize = personDayInMinutes / 4;
                    hoursRounded = (totalSeconds / 60 / divisionSize * divisionSize) / 60;
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                {
                    int divisionSize = personDayInMinutes / 2;
                    hoursRounded = (totalSeconds / 60 / divisionSize * divisionSize) / 60;
                }
                // A rounded value of exactly one person day moves into days: with a 480-minute
                // day, 8 h becomes one more day and 0 h.
                if (personDayInMinutes == (hoursRounded * 60) &&
                    durationFormat.HasFlag(DurationFormat.IncludePersonDays)
                )
                {
                    hoursRounded = 0;
                    days++;
                }
                // Decimals
                if (!durationFormat.HasFlag(DurationFormat.IncludeMinutes) &&
                    durationFormat.HasFlag(DurationFormat.MetricTime) &&
                    durationFormat.HasFlag(DurationFormat.IncludePersonDays)
                )
                {
                    // In this case hours holds hundredths of a person day. Seconds / 36 gives
                    // hundredths of an hour, and dividing by the hours per day gives hundredths of
                    // the day. With a 480-minute day, 3 h = 10800 s gives 300 / 8 = 37, which the
                    // tenth, quarter and half intervals cut to 30, 25 and 0.
                    if (durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit))
                    {
                        hours = totalSeconds / 36 / (personDayInMinutes / 60);
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                    {
                        hours = ((totalSeconds * 100) / 3600) / (personDayInMinutes / 60) / 10 * 10;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                    {
                        hours = ((totalSeconds * 100) / 3600) / (personDayInMinutes / 60) / 25 * 25;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                    {
                        hours = ((totalSeconds * 100) / 3600) / (personDayInMinutes / 60) / 50 * 50;
                    }
                    // Only two digits may follow the decimal separator, so a value of 100 or more
                    // is reset to 0.
                    if (100 <= hours)
                    {
                        hours = 0;
                    }
                }
                else
                {
                    // Whole hours remove their seconds so minutes and seconds get only the
                    // remainder; the decimal branch above leaves totalSeconds as it is.
                    hours = hoursRounded;
                    totalSeconds -= hours * 60 * 60;
                }
            }
            // Minutes
            int minutes = 0;
            int minutesRounded = 0;
            if (durationFormat.HasFlag(DurationFormat.IncludeMinutes))
            {
                if (!durationFormat.HasFlag(DurationFormat.IncludeSeconds))
                {
                    // Minutes are the smallest unit here, and the tenth, quarter and half
                    // intervals are 6, 15 and 30 minutes. Round adds half a step minus one second
                    // (179, 449, 899 s) and RoundUp a whole step minus one (359, 899, 1799 s);
                    // without an interval the step is one minute.
                    if (durationFormat.HasFlag(DurationFormat.Round))
                    {
                        if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                        {
                            totalSeconds += 180 - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                        {
                            totalSeconds += 450 - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                        {
                            totalSeconds += 900 - 1;
                        }
                        else
                        {
                            totalSeconds += 30 - 1;
                        }
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundUp))
                    {
                        if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                        {
                            totalSeconds += 360 - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                        {
                            totalSeconds += 900 - 1;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                        {
                            totalSeconds += 1800 - 1;
                        }
                        else
                        {
                            totalSeconds += 60 - 1;
                        }
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundOff) && !durationFormat.HasFlag(DurationFormat.MetricTime))
                    {
                        // RoundOff drops the leftover seconds, so the minutes are cut off instead
                        // of rounded.
                        totalSeconds -= totalSeconds % 60;
                    }
                }
                // With seconds following, or with RoundNextBiggerUnit, whole minutes are taken;
                // otherwise they are cut to a multiple of 6, 15 or 30. For example, 1234 s with a
                // quarter interval and RoundUp becomes 2133 s, then 35 min, then 30 min.
                if (durationFormat.HasFlag(DurationFormat.IncludeSeconds) || 
                    durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit)
                )
                {
                    minutesRounded = totalSeconds / 60;
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                {
                    minutesRounded = (totalSeconds / 60 / 6 * 6);
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                {
                    minutesRounded = (totalSeconds / 60 / 15 * 15);
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                {
                    minutesRounded = (totalSeconds / 60 / 30 * 30);
                }
                // Sixty rounded minutes carry into the hours, and ++hours updates both hour
                // counters at once. A full person day then carries on into days. Without
                // IncludeHours the 60 is kept as it is.
                if (60 == minutesRounded &&
                    durationFormat.HasFlag(DurationFormat.IncludeHours)
                )
                {
                    minutesRounded = 0;
                    hoursRounded = ++hours;
                    if (personDayInMinutes == (hoursRounded * 60) &&
                        durationFormat.HasFlag(DurationFormat.IncludePersonDays)
                    )
                    {
                        hoursRounded = hours = 0;
                        days++;
                    }
                }
                // Decimals
                if (!durationFormat.HasFlag(DurationFormat.IncludeSeconds) &&
                    durationFormat.HasFlag(DurationFormat.MetricTime) &&
                    durationFormat.HasFlag(DurationFormat.IncludeHours)
                )
                {
                    // Minutes turn into hundredths of an hour, since 3600 s / 100 = 36 s. A
                    // leftover 1800 s gives 50, so 2 h 30 min is shown as 2, the decimal separator
                    // and 50; the intervals cut to multiples of 10, 25 or 50.
                    if (durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit))
                    {
                        minutes = totalSeconds / 36;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                    {
                        minutes = ((totalSeconds / 36) / 10) * 10;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                    {
                        minutes = ((totalSeconds / 36) / 25) * 25;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                    {
                        minutes = ((totalSeconds / 36) / 50) * 50;
                    }
                    // A value of 100 or more does not fit the two decimal digits and becomes 0.
                    if (100 <= minutes)
                    {
                        minutes = 0;
                    }
                }
                else
                {
                    // Whole minutes remove their seconds, leaving only the seconds for the last
                    // unit.
                    minutes = minutesRounded;
                    totalSeconds -= minutes * 60;
                }
            }
            // Seconds
            int seconds = 0;
            if (durationFormat.HasFlag(DurationFormat.IncludeSeconds))
            {
                // Seconds are rounded only without RoundOff and RoundNextBiggerUnit, and only to a
                // 6, 15 or 30 second interval. Round adds just under half a step (2, 7, 14) and
                // RoundUp one second less than a step (5, 14, 29).
                if (!durationFormat.HasFlag(DurationFormat.RoundOff) 
                    && !durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit)
                )
                {
                    if (durationFormat.HasFlag(DurationFormat.Round))
                    {
                        if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                        {
                            totalSeconds += 2;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                        {
                            totalSeconds += 7;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                        {
                            totalSeconds += 14;
                        }
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundUp))
                    {
                        if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                        {
                            totalSeconds += 5;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                        {
                            totalSeconds += 14;
                        }
                        else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                        {
                            totalSeconds += 29;
                        }
                    }
                }
                // RoundNextBiggerUnit keeps the exact leftover seconds and the interval flags cut
                // them to a multiple of 6, 15 or 30; with none of these flags, seconds stays 0.
                if (durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit))
                {
                    seconds = totalSeconds;
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                {
                    seconds = (totalSeconds / 6 * 6);
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                {
                    // For example, 47 s with a quarter interval and RoundUp gives 61 s and then
                    // 60, which the carry below turns into one more minute.
                    seconds = (totalSeconds / 15 * 15);
                }
                else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                {
                    seconds = (totalSeconds / 30 * 30);
                }
                // Sixty rounded seconds carry into minutes, which may carry into hours and those
                // into days, the same chain as the minute carry above.
                if (60 == seconds &&
                    durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                )
                {
                    seconds = 0;
                    minutesRounded = ++minutes;
                    if (60 == minutesRounded &&
                        durationFormat.HasFlag(DurationFormat.IncludeHours)
                    )
                    {
                        minutesRounded = minutes = 0;
                        hoursRounded = ++hours;
                        if (personDayInMinutes == (hoursRounded * 60) &&
                            durationFormat.HasFlag(DurationFormat.IncludePersonDays)
                        )
                        {
                            hoursRounded = hours = 0;
                            days++;
                        }
                    }
                }
                // Decimals
                if (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                    durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                )
                {
                    // Seconds turn into hundredths of a minute: 45 s gives 4500 / 60 = 75. From
                    // here on, totalSeconds holds the figure printed for the seconds unit in both
                    // branches.
                    if (durationFormat.HasFlag(DurationFormat.RoundNextBiggerUnit))
                    {
                        totalSeconds = ((totalSeconds * 100) / 60);
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextTenthInterval))
                    {
                        totalSeconds = (((totalSeconds * 100) / 60) / 10) * 10;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextQuarterInterval))
                    {
                        totalSeconds = (((totalSeconds * 100) / 60) / 25) * 25;
                    }
                    else if (durationFormat.HasFlag(DurationFormat.RoundNextHalfInterval))
                    {
                        totalSeconds = (((totalSeconds * 100) / 60) / 50) * 50;
                    }
                    if (100 <= totalSeconds)
                    {
                        totalSeconds = 0;
                    }
                }
                else
                {
                    totalSeconds = seconds;
                }
            }
            // Compile display
            if (durationFormat.HasFlag(DurationFormat.IncludePersonDays))
            {
                // A zero day figure is left out only in unit text that goes on with hours and is
                // not a metric day decimal; so with units, 0 days and 3 h writes only the hours.
                if (0 < days
                    || !durationFormat.HasFlag(DurationFormat.DisplayUnit)
                    || !durationFormat.HasFlag(DurationFormat.IncludeHours)
                    || (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                        !durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                    )
                )
                {
                    string dayFormat = days.ToString();
                    durationDisplayText = dayFormat;
                    if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                    {
                        // When metric hours are the day's hundredths, the unit is not written here
                        // but after those hundredths, giving 1, the decimal separator, 37 and then
                        // personDayUnitText.
                        if (!durationFormat.HasFlag(DurationFormat.MetricTime) ||
                            !durationFormat.HasFlag(DurationFormat.IncludeHours) ||
                             durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                        )
                        {
                            durationDisplayText += (" " + personDayUnitText);
                        }
                    }
                }
            }
            string hoursDecimalPart = "";
            string hoursTimePart;
            string hoursTimePartUnit = "";
            if (durationFormat.HasFlag(DurationFormat.IncludeHours))
            {
                // Hours are left out only when they are zero, come first, and are followed by
                // minutes in unit text where those minutes are not hundredths of an hour.
                if (("" != durationDisplayText) ||
                     0 < hours ||
                     !durationFormat.HasFlag(DurationFormat.DisplayUnit) ||
                     !durationFormat.HasFlag(DurationFormat.IncludeMinutes) ||
                    (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                    !durationFormat.HasFlag(DurationFormat.IncludeSeconds))
                )
                {
                    // The separator before hours is the culture's decimal separator when hours are
                    // hundredths of a day, ", " between units, and ":" in clock form.
                    if ("" != durationDisplayText)
                    {
                        if (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                            !durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                        )
                        {
                            hoursDecimalPart = GetDecimalSeparator();
                        }
                        else if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                        {
                            hoursDecimalPart = ", ";
                        }
                        else
                        {
                            hoursDecimalPart = ":";
                        }
                    }
                    if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                    {
                        // Metric day hundredths take the day unit text. Hours followed by metric
                        // minute hundredths get no unit, because " h" is written after those
                        // hundredths instead.
                        if (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                            durationFormat.HasFlag(DurationFormat.IncludePersonDays) &&
                            !durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                        )
                        {
                            hoursTimePartUnit = " " + personDayUnitText;
                        }
                        else if (!durationFormat.HasFlag(DurationFormat.MetricTime) ||
                                 !durationFormat.HasFlag(DurationFormat.IncludeMinutes) ||
                                  durationFormat.HasFlag(DurationFormat.IncludeSeconds)
                        )
                        {
                            hoursTimePartUnit = " h";
                        }
                    }
                    // Hours are padded to two digits only where they follow days as clock or
                    // decimal figures, so 5 hundredths of a day print as 05 and 2 h after one day
                    // print as 1:02.
                    if (!durationFormat.HasFlag(DurationFormat.IncludePersonDays) ||
                        (
                            (
                                durationFormat.HasFlag(DurationFormat.DisplayUnit) &&
                                durationFormat.HasFlag(DurationFormat.MetricTime) &&
                                durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                            ) || (
                                durationFormat.HasFlag(DurationFormat.DisplayUnit) &&
                                !durationFormat.HasFlag(DurationFormat.MetricTime)
                            )
                        )
                    )
                    {
                        hoursTimePart = hours.ToString();
                    }
                    else
                    {
                        hoursTimePart = hours.ToString("00");
                    }
                    // For example, take days, hours and minutes with RoundNextBiggerUnit, no unit
                    // flag and a 480-minute day. Then 10 h 7 min gives 1 day, 2 h and 7 min, and
                    // the text grows from 1 to 1:02 to 1:02:07.
                    durationDisplayText = durationDisplayText + hoursDecimalPart + hoursTimePart + hoursTimePartUnit;
                }
            }
            string minutesDecimalPart = "";
            string minutesTimePart;
            string minutesTimePartUnit = "";
            if (durationFormat.HasFlag(DurationFormat.IncludeMinutes))
            {
                // Minutes follow the same rule: they are dropped only when they are zero, come
                // first, and are followed by seconds in non-metric unit text.
                if (("" != durationDisplayText) || 
                    0 < minutes || 
                    !durationFormat.HasFlag(DurationFormat.DisplayUnit) ||
                    !durationFormat.HasFlag(DurationFormat.IncludeSeconds) ||
                    durationFormat.HasFlag(DurationFormat.MetricTime)
                )
                {
                    // Metric minutes without seconds are hundredths of an hour and take the
                    // decimal separator.
                    if ("" != durationDisplayText)
                    {
                        if (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                            !durationFormat.HasFlag(DurationFormat.IncludeSeconds)
                        )
                        {
                            minutesDecimalPart = GetDecimalSeparator();
                        }
                        else if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                        {
                            minutesDecimalPart = ", ";
                        }
                        else
                        {
                            minutesDecimalPart = ":";
                        }
                    }
                    // Metric minute hundredths after hours carry the " h" unit. Metric minutes
                    // followed by seconds get none, because " min" is written after the seconds'
                    // hundredths.
                    if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                    {
                        if (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                            durationFormat.HasFlag(DurationFormat.IncludeHours) &&
                            !durationFormat.HasFlag(DurationFormat.IncludeSeconds)
                        )
                        {
                            minutesTimePartUnit = " h";
                        }
                        else if (!durationFormat.HasFlag(DurationFormat.MetricTime) ||
                                 !durationFormat.HasFlag(DurationFormat.IncludeSeconds)
                        )
                        {
                            minutesTimePartUnit = " min";
                        }
                    }
                    // As with hours, padding applies where minutes come after hours as clock or
                    // decimal figures, so 5 hundredths of an hour print as 05.
                    if (!durationFormat.HasFlag(DurationFormat.IncludeHours) ||
                        (
                            (
                                durationFormat.HasFlag(DurationFormat.DisplayUnit) &&
                                durationFormat.HasFlag(DurationFormat.MetricTime) &&
                                durationFormat.HasFlag(DurationFormat.IncludeSeconds)
                            ) ||
                            (
                                durationFormat.HasFlag(DurationFormat.DisplayUnit) &&
                                !durationFormat.HasFlag(DurationFormat.MetricTime)
                            )
                        )
                    )
                    {
                        minutesTimePart = minutes.ToString();
                    }
                    else
                    {
                        minutesTimePart = minutes.ToString("00");
                    }
                    durationDisplayText = durationDisplayText + minutesDecimalPart + minutesTimePart + minutesTimePartUnit;
                }
            }
            string secondsDecimalPart = "";
            string secondsTimePart;
            string secondsTimePartUnit = "";
            if (durationFormat.HasFlag(DurationFormat.IncludeSeconds))
            {
                // With MetricTime the separator before seconds is always the culture's decimal
                // separator.
                if ("" != durationDisplayText)
                {
                    if (durationFormat.HasFlag(DurationFormat.MetricTime))
                    {
                        secondsDecimalPart = GetDecimalSeparator();
                    }
                    else if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                    {
                        secondsDecimalPart = ", ";
                    }
                    else
                    {
                        secondsDecimalPart = ":";
                    }
                }
                if (durationFormat.HasFlag(DurationFormat.DisplayUnit))
                {
                    if (durationFormat.HasFlag(DurationFormat.MetricTime) &&
                        durationFormat.HasFlag(DurationFormat.IncludeMinutes)
                    )
                    {
                        secondsTimePartUnit = " min";
                    }
                    else
                    {
                        secondsTimePartUnit = " s";
                    }
                }
                // Seconds are unpadded when they come first or in non-metric unit text, and
                // otherwise take two digits, so 7 s after minutes in clock form prints as 07.
                if (!durationFormat.HasFlag(DurationFormat.IncludeMinutes) ||
                    (
                        durationFormat.HasFlag(DurationFormat.DisplayUnit) &&
                        !durationFormat.HasFlag(DurationFormat.MetricTime)
                    )
                )
                {
                    secondsTimePart = totalSeconds.ToString();
                }
                else
                {
                    secondsTimePart = totalSeconds.ToString("00");
                }
                durationDisplayText = durationDisplayText + secondsDecimalPart + secondsTimePart + secondsTimePartUnit;
            }
            // Feed the rounded duration back
            if (roundingFeedback)
            {
                int millisecond = 0;
                // hasInitialResult stays true in metric mode until the smallest included unit,
                // searched from seconds upward, has been turned back from hundredths; the larger
                // units use their rounded whole values.
                bool hasInitialResult = durationFormat.HasFlag(DurationFormat.MetricTime);
                if (durationFormat.HasFlag(DurationFormat.IncludeSeconds))
                {
                    if (hasInitialResult)
                    {
                        hasInitialResult = false;
                        // Hundredths of a minute go back to seconds: 75 * 60 / 100 = 45.
                        millisecond = totalSeconds * 60 / 100;
                    }
                    else
                    {
                        millisecond = seconds;
                    }
                }
                int second = 0;
                if (durationFormat.HasFlag(DurationFormat.IncludeMinutes))
                {
                    if (hasInitialResult)
                    {
                        hasInitialResult = false;
                        // Hundredths of an hour go back to seconds: 50 * 36 = 1800, which the
                        // constructor below takes through its seconds argument.
                        millisecond += (minutes * 36);
                    }
                    else
                    {
                        second = minutesRounded;
                    }
                }
                int minute = 0;
                if (durationFormat.HasFlag(DurationFormat.IncludeHours))
                {
                    if (hasInitialResult)
                    {
                        hasInitialResult = false;
                        // Hundredths of a person day go back to minutes: with a 480-minute day, 37
                        // * 480 / 100 = 177.
                        second += (hours * 60 * personDayInMinutes) / 60 / 100;
                    }
                    else
                    {
                        minute = hoursRounded;
                    }
                }
                // The four-int TimeSpan constructor takes days, hours, minutes and seconds. So
                // minute fills the hours, second plus days * personDayInMinutes fills the minutes,
                // and millisecond fills the seconds; minutes and seconds above 59 are folded into
                // the total.
                timeSpan = new TimeSpan(0, minute,
                    second + ((durationFormat.HasFlag(DurationFormat.IncludePersonDays)) ? (days * personDayInMinutes) : 0),
                    millisecond);

                // The fed-back duration keeps the sign of the input.
                if (hasNegativeSign)
                {
                    timeSpan = -timeSpan;
                }
            }
            // Negative sign
            if (hasNegativeSign)
            {
                // The minus sign is written only when the rounded parts are nonzero. So -20 s,
                // shown in whole minutes with Round and RoundNextBiggerUnit, prints 0 without a
                // sign.
                TimeSpan roundedTimeSpan = new TimeSpan(
                    0,
                    ((durationFormat.HasFlag(DurationFormat.IncludeHours)) ? hoursRounded : 0),
                    ((durationFormat.HasFlag(DurationFormat.IncludePersonDays)) ? (days * personDayInMinutes) : 0) +
                      ((durationFormat.HasFlag(DurationFormat.IncludeMinutes)) ? minutesRounded : 0),
                    ((durationFormat.HasFlag(DurationFormat.IncludeSeconds)) ? seconds : 0)
                );
                if (0 != roundedTimeSpan.TotalSeconds)
                {
                    durationDisplayText = "-" + durationDisplayText;
                }
            }
            return durationDisplayText;
        }
        /// <summary>
        /// Read from the current culture on each call, so the hundredths follow the calling
        /// thread's culture, for example "." or ",".
        /// </summary>
        public static string GetDecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }
    }
}
