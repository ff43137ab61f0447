/*
 * Formats a time of day under TimeFormat flags and reads typed time text back into a TimeSpan.
 * Reading takes two steps. NormalizeDisplayText splits the digits into at most three two-digit
 * groups joined by the culture's time separator and keeps trailing text. FromNormalizedDisplayText
 * then accepts only such groups, checks their ranges, applies an AM or PM suffix and builds the
 * span. FromDisplayText runs both steps, and TimeSpan.MinValue is the failure result. Both
 * directions read the current culture for separators and AM/PM designators.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace FenteNor.Cafe.DataTypes
{
    public static class TimeUtil
    {
        /// <summary>
        /// Adds the span to today's midnight so DateTime formatting can be used; only the time of
        /// day is printed, so 25 h shows as 01:00.
        /// </summary>
        public static string ToDisplayText(this TimeSpan time, TimeFormat timeFormat)
        {
            return ToDisplayText(DateTime.Today + time, timeFormat);
        }
        /// <summary>
        /// A null value returns an empty string.
        /// </summary>
        public static string ToDisplayText(DateTime? dateTime, TimeFormat timeFormat)
        {
            string timeDisplayText = "";
            if (dateTime.HasValue)
            {
                DateTime timeValue = dateTime.Value;
                // Unspecified falls back to the culture's short time, and SystemLong is tested
                // first, so it overrides SystemShort and all custom flags.
                if (TimeFormat.Unspecified == timeFormat)
                {
                    timeFormat = TimeFormat.SystemShort;
                }
                if (timeFormat.HasFlag(TimeFormat.SystemLong))
                {
                    timeDisplayText = timeValue.ToLongTimeString();
                }
                else
                {
                    if (timeFormat.HasFlag(TimeFormat.SystemShort))
                    {
                        timeDisplayText = timeValue.ToShortTimeString();
                    }
                    else
                    {
                        string hoursFormat = "";
                        // H runs from 0 to 23 and h from 1 to 12; the doubled forms pad to two
                        // digits.
                        if (timeFormat.HasFlag(TimeFormat.TwentyFourHours))
                        {
                            if (timeFormat.HasFlag(TimeFormat.ShowLeadingZero))
                            {
                                hoursFormat = "HH";
                            }
                            else
                            {
                                hoursFormat = "H";
                            }
                        }
                        else
                        {
                            if (timeFormat.HasFlag(TimeFormat.ShowLeadingZero))
                            {
                                hoursFormat = "hh";
                            }
                            else
                            {
                                hoursFormat = "h";
                            }
                        }
                        // Minutes take precedence, so when both Minutes and Seconds are set, the
                        // seconds are not shown. When neither is set, only the hour is shown; a
                        // single-letter custom format needs the leading "%".
                        string format = (1 == hoursFormat.Length ? "%" : "") + hoursFormat;
                        if (timeFormat.HasFlag(TimeFormat.IncludeHoursMinutes))
                        {
                            format = hoursFormat + ":" + "mm";
                        }
                        else
                        {
                            if (timeFormat.HasFlag(TimeFormat.IncludeHoursMinutesSeconds))
                            {
                                format = hoursFormat + ":" + "mm" + ":" + "ss";
                            }
                        }
                        // In a custom format ":" stands for the current culture's time separator,
                        // so the output uses the same separator that NormalizeDisplayText inserts.
                        timeDisplayText = timeValue.ToString(format);
                        // The custom format has no AM/PM specifier, so the designator is appended
                        // from the hour: hours 0 to 11 take the AM text and 12 to 23 the PM text,
                        // with plain AM or PM when the culture defines none.
                        if (timeFormat.HasFlag(TimeFormat.TwelveHoursAmPm))
                        {
                            DateTimeFormatInfo formatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                            if (timeValue.Hour < 12)
                            {
                                if (string.IsNullOrEmpty(formatInfo.AMDesignator))
                                {
                                    timeDisplayText += (" " + "AM");
                                }
                                else
                                {
                                    timeDisplayText = timeDisplayText + " " + formatInfo.AMDesignator;
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(formatInfo.PMDesignator))
                                {
                                    timeDisplayText += (" " + "PM");
                                }
                                else
                                {
                                    timeDisplayText = timeDisplayText + " " + formatInfo.PMDesignator;
                                }
                            }
                        }
                    }
                }
            }
            return timeDisplayText;
        }
        /// <summary>
        /// Returns false and leaves displayText unchanged when it is null or has no digits.
        /// Otherwise it rewrites the text, so "930pm" becomes 09, the separator, 30, a space and
        /// pm.
        /// </summary>
        public static bool NormalizeDisplayText(ref string displayText)
        {
            bool isOk = false;
            if (displayText != null)
            {
                string timeSeparator = TimeFormatExtensions.TimeSeparator;
                string[] digitsTextArray = new string[3];
                int digitsTextCount = 0;
                // Each match is optional whitespace, a digit run and the non-digit run after it.
                // The pattern can also match empty text, which the empty-digits check skips.
                Regex regex = new Regex(@"\s*(?<digits>\d*)(?<nondigits>[^\d]*)");
                MatchCollection matches = regex.Matches(displayText);
                string amPmText = "";
                foreach (Match match in matches)
                {
                    int digitsLength = 0;
                    Group group = match.Groups["digits"];
                    string digitsText = group.Value;
                    if (!string.IsNullOrEmpty(digitsText))
                    {
                        digitsLength = digitsText.Length;
                        // An odd-length run gets a leading zero, so "7" becomes "07" and "930"
                        // becomes "0930", split into 09 and 30.
                        if (1 == (digitsLength % 2))
                        {
                            digitsText = "0" + digitsText;
                            digitsLength++;
                        }
                        // At most three groups are kept across all runs: "123456789" becomes
                        // "0123456789", giving 01, 23 and 45, and the rest is dropped.
                        while (0 < digitsLength && digitsTextCount < 3)
                        {
                            int textLength = digitsText.Length;
                            string digitsSubText = digitsText.Substring(0, (2 < textLength) ? 2 : textLength);
                            digitsTextArray[digitsTextCount++] = digitsSubText;
                            digitsLength -= 2;
                            digitsText = digitsText.Substring((2 < textLength) ? 2 : textLength);
                        }
                        Group nonDigits = match.Groups["nondigits"];
                        // Each digit run overwrites amPmText, so it ends as the text after the
                        // last run: "9:30 pm" leaves "pm", while "9:30" leaves it empty.
                        amPmText = nonDigits.Value.Trim();
                    }
                }
                if (0 < digitsTextCount)
                {
                    // A lone hour gets "00" minutes, so "7" becomes 07, the separator, 00.
                    if (1 == digitsTextCount)
                    {
                        digitsTextArray[digitsTextCount++] = "00";
                    }
                    displayText = "";
                    for (int t = 0; t < digitsTextCount; t++)
                    {
                        if (0 < t)
                        {
                            displayText = displayText + timeSeparator;
                        }
                        displayText = displayText + digitsTextArray[t];
                    }
                    if (!string.IsNullOrEmpty(amPmText))
                    {
                        displayText = displayText + " " + amPmText;
                    }
                    isOk = true;
                }
            }
            return isOk;
        }
        /// <summary>
        /// Accepts only exact two-digit groups, as NormalizeDisplayText produces, with any
        /// non-digit text between them. It returns TimeSpan.MinValue for null, empty or digit-free
        /// text and for any group that is not two digits or is out of range.
        /// </summary>
        public static TimeSpan FromNormalizedDisplayText(string normalizedDisplayText)
        {
            TimeSpan timespan = TimeSpan.MinValue;
            if (!string.IsNullOrEmpty(normalizedDisplayText))
            {
                Regex regex = new Regex(@"\s*(?<digits>\d*)(?<nondigits>[^\d]*)");
                MatchCollection matches = regex.Matches(normalizedDisplayText);
                int[] time = { 0, 0, 0 };
                // Upper bounds by position are hour 23, minute 59 and second 59. They are checked
                // before AM/PM, so "13 am" passes here and fails below.
                int[] timeDigits = { 23, 59, 59 };
                int timeCount = 0;
                string amPmText = "";
                foreach (Match match in matches)
                {
                    int digitsLength = 0;
                    Group group = match.Groups["digits"];
                    string digitsText = group.Value;
                    if (!string.IsNullOrEmpty(digitsText))
                    {
                        digitsLength = digitsText.Length;
                        // More than three groups fail here, before the next group would go past
                        // the three-element arrays.
                        if ((2 != digitsLength) || (time.Length == timeCount))
                        {
                            return timespan;
                        }
                        int value = Convert.ToInt32(digitsText);
                        if ((value < 0) || (timeDigits[timeCount] < value))
                        {
                            return timespan;
                        }
                        time[timeCount++] = value;
                        Group nonDigits = match.Groups["nondigits"];
                        amPmText = nonDigits.Value.Trim();
                    }
                }
                bool amPmOk = true;
                if (!string.IsNullOrEmpty(amPmText))
                {
                    string firstAmPmChar = amPmText.Substring(0, 1);
                    // The first letter or the culture's designator decides: "a" maps 12 to 0, "p"
                    // adds 12 to hours below 12, and an hour above 12 with either suffix fails.
                    // Any other suffix is ignored.
                    DateTimeFormatInfo formatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                    if (firstAmPmChar.Equals("a", StringComparison.InvariantCultureIgnoreCase)
                        || amPmText.Equals(formatInfo.AMDesignator, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (12 < time[0])
                        {
                            amPmOk = false;
                        }
                        else if (12 == time[0])
                        {
                            time[0] = time[0] - 12;
                        }
                    }
                    else if (firstAmPmChar.Equals("p", StringComparison.InvariantCultureIgnoreCase)
                        || amPmText.Equals(formatInfo.PMDesignator, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (12 < time[0])
                        {
                            amPmOk = false;
                        }
                        else if (time[0] < 12)
                        {
                            time[0] = time[0] + 12;
                        }
                    }
                }
                // Without any digit group the result stays MinValue; missing minutes or seconds
                // become 0.
                if (amPmOk && (0 < timeCount))
                {
                    if (3 == timeCount)
                    {
                        timespan = new TimeSpan(time[0], time[1], time[2]);
                    }
                    else if (2 == timeCount)
                    {
                        timespan = new TimeSpan(time[0], time[1], 0);
                    }
                    else if (1 == timeCount)
                    {
                        timespan = new TimeSpan(time[0], 0, 0);
                    }
                }
            }
            return timespan;
        }
        /// <summary>
        /// Runs both steps: "7pm" normalizes to 07, the separator, 00 pm, and then parses to 19:00.
        /// </summary>
        public static TimeSpan FromDisplayText(string displayText)
        {
            TimeSpan timespan = TimeSpan.MinValue;
            if (NormalizeDisplayText(ref displayText))
            {
                timespan = FromNormalizedDisplayText(displayText);
            }
            return timespan;
        }
    }
}
