/*
 * Checks the text conversions for durations, times, currency amounts and dates, and the names the
 * default localization providers return. The constructor fixes the thread culture to en-US,
 * because separators, AM/PM markers and short date patterns come from the current culture.
 * Durations all go through one helper, so each case varies only the DurationFormat flags. Time
 * parsing reports failure with TimeSpan.MinValue instead of an exception.
 */
using System;
using System.Globalization;
using System.Threading;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using Xunit;

namespace FenteNor.Tests
{
    public class FormattingTests
    {
        public FormattingTests()
        {
            // xUnit builds a new instance for each test, so this runs again before each one and
            // undoes the ja-JP culture that one test sets.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>
        /// The asserted results fit 480 minutes, eight hours, per person day: 9:59:59 becomes 1 PD,
        /// 1 h, 59 min. PD is the unit text shown when DisplayUnit is set.
        /// </summary>
        private static string Duration(TimeSpan duration, DurationFormat format)
        {
            return DurationUtil.ToDisplayText(ref duration, format, 480, "PD");
        }

        [Fact]
        public void DurationsInEachFormat()
        {
            // In the standard format, 2:05:30 shows as 2:05, dropping the seconds. In metric, 2 h
            // 5.5 min is 2.0917 h, shown as 2.09.
            TimeSpan duration = new TimeSpan(2, 5, 30);
            Assert.Equal("2:05", Duration(duration, DurationFormat.OptionStandard));
            Assert.Equal("2.09", Duration(duration, DurationFormat.OptionStandardMetric));
            Assert.Equal("2:05:30", Duration(duration, DurationFormat.IncludeHours | DurationFormat.IncludeMinutes | DurationFormat.IncludeSeconds | DurationFormat.RoundNextBiggerUnit));
            // Eight hours go into the person day and the remaining 1:59:59 shows as 1 h, 59 min.
            // In metric person days, 9.9997 / 8 is about 1.25, which shows only as 1.
            Assert.Equal("1 PD, 1 h, 59 min", Duration(new TimeSpan(9, 59, 59), DurationFormat.IncludePersonDays | DurationFormat.IncludeHours | DurationFormat.IncludeMinutes | DurationFormat.RoundNextBiggerUnit | DurationFormat.DisplayUnit));
            Assert.Equal("1", Duration(new TimeSpan(9, 59, 59), DurationFormat.IncludePersonDays | DurationFormat.MetricTime | DurationFormat.RoundNextBiggerUnit));
            // en-US gives a dot as the decimal separator.
            Assert.Equal(".", DurationUtil.GetDecimalSeparator());
        }

        [Fact]
        public void NegativeZeroAndRoundedDurations()
        {
            // A negative duration keeps a single leading minus sign, and zero shows as 0:00.
            Assert.Equal("-2:05", Duration(new TimeSpan(-2, -5, -30), DurationFormat.OptionStandard));
            Assert.Equal("0:00", Duration(TimeSpan.Zero, DurationFormat.OptionStandard));
            DurationFormat quarters = DurationFormat.IncludeHours | DurationFormat.IncludeMinutes | DurationFormat.RoundNextQuarterInterval;
            // Quarter rounding takes 9:59:59 down to 9:45 unless RoundUp is set, which gives
            // 10:00. On the negative 2:05, RoundUp goes away from zero to -2:15.
            Assert.Equal("9:45", Duration(new TimeSpan(9, 59, 59), quarters));
            Assert.Equal("10:00", Duration(new TimeSpan(9, 59, 59), quarters | DurationFormat.RoundUp));
            Assert.Equal("-2:15", Duration(new TimeSpan(-2, -5, 0), quarters | DurationFormat.RoundUp));
            // With RoundOff, the negative 1:50 shows as -1 h and 1:05:50 as -1:05, leaving off the
            // smaller remainder.
            Assert.Equal("-1 h", Duration(new TimeSpan(-1, -50, 0), DurationFormat.IncludeHours | DurationFormat.RoundOff | DurationFormat.RoundNextBiggerUnit | DurationFormat.DisplayUnit));
            Assert.Equal("-1:05", Duration(new TimeSpan(-1, -5, -50), DurationFormat.IncludeHours | DurationFormat.IncludeMinutes | DurationFormat.RoundOff | DurationFormat.RoundNextBiggerUnit));
        }

        [Fact]
        public void TimesAreShownAndParsed()
        {
            DateTime time = new DateTime(2024, 3, 5, 14, 7, 9);
            // 14:07:09 shows as 14:07 in the standard format and as 2:07 PM in the en-US system
            // short format. The Unspecified text parses back to 14:07, without the seconds.
            Assert.Equal("14:07", TimeUtil.ToDisplayText(time, TimeFormat.OptionStandard));
            Assert.Equal("2:07 PM", TimeUtil.ToDisplayText(time, TimeFormat.SystemShort));
            Assert.Equal(new TimeSpan(14, 7, 0), TimeUtil.FromDisplayText(TimeUtil.ToDisplayText(time, TimeFormat.Unspecified)));
            Assert.Equal("14:07:09", TimeUtil.ToDisplayText(time, TimeFormat.OptionFull));
            Assert.Equal("14:07", TimeUtil.ToDisplayText(time, TimeFormat.TwentyFourHours | TimeFormat.IncludeHoursMinutes));
            // TwelveHours with ShowLeadingZero writes 02:07 with no AM/PM text. TimeSpan has its
            // own ToDisplayText, which gives 09:05.
            Assert.Equal("02:07", TimeUtil.ToDisplayText(time, TimeFormat.TwelveHours | TimeFormat.IncludeHoursMinutes | TimeFormat.ShowLeadingZero));
            Assert.Equal("09:05", new TimeSpan(9, 5, 0).ToDisplayText(TimeFormat.OptionStandard));
            // A null time gives an empty string.
            Assert.Equal("", TimeUtil.ToDisplayText((DateTime?)null, TimeFormat.OptionStandard));
            // Four digits without a separator are read as hours then minutes, so 1330 is 13:30.
            Assert.Equal(new TimeSpan(13, 30, 0), TimeUtil.FromDisplayText("1330"));
            string text = "930p";
            // Normalizing rewrites the text in place and returns true: 930p becomes 09, the
            // separator, 30 and a p after a space.
            Assert.True(TimeUtil.NormalizeDisplayText(ref text));
            Assert.Equal("09" + TimeFormatExtensions.TimeSeparator + "30 p", text);
        }

        [Fact]
        public void TwelveHourTextsBeforeAndAfterNoonAndTextThatDoesNotParse()
        {
            // A p suffix adds twelve hours, so 930p is 21:30. 12 am is midnight and 12 pm is noon.
            Assert.Equal(new TimeSpan(21, 30, 0), TimeUtil.FromDisplayText("930p"));
            Assert.Equal(new TimeSpan(0, 15, 0), TimeUtil.FromDisplayText("12:15 am"));
            Assert.Equal(new TimeSpan(12, 0, 0), TimeUtil.FromDisplayText("12 pm"));
            DateTime afternoon = new DateTime(2024, 3, 5, 13, 30, 0);
            // The Japanese 12-hour text for 13:30, with its own AM/PM marker, must parse back
            // under the same culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            string japanese = TimeUtil.ToDisplayText(afternoon, TimeFormat.TwelveHoursAmPm | TimeFormat.IncludeHoursMinutes);
            Assert.Equal(new TimeSpan(13, 30, 0), TimeUtil.FromDisplayText(japanese));
            // Each of these fails and returns TimeSpan.MinValue: an hour of 25, PM after an hour
            // above 12, letters, and four colon-separated parts.
            Assert.Equal(TimeSpan.MinValue, TimeUtil.FromDisplayText("25:00"));
            Assert.Equal(TimeSpan.MinValue, TimeUtil.FromDisplayText("13:30 PM"));
            Assert.Equal(TimeSpan.MinValue, TimeUtil.FromDisplayText("abc"));
            Assert.Equal(TimeSpan.MinValue, TimeUtil.FromNormalizedDisplayText("12:30:45:10"));
        }

        [Fact]
        public void CurrencyAndDateTexts()
        {
            // The symbol goes before or after the amount as the format says, and Unspecified
            // leaves it out. en-US groups thousands with a comma and keeps two decimals.
            Assert.Equal("$1,234.50", 1234.5m.ToDisplayText(CurrencyFormat.OptionCurrencySymbolInFrontOfValue, "$"));
            Assert.Equal("1,234.50 EUR", CurrencyUtil.ToDisplayText(1234.5m, CurrencyFormat.OptionCurrencySymbolAfterOfValue, "EUR"));
            Assert.Equal("1,234.50", 1234.5m.ToDisplayText(CurrencyFormat.Unspecified, "EUR"));
            DateTime date = new DateTime(2024, 8, 5);
            ILocalizationProvider names = new DefaultLocalizationProvider();
            // August 5 is in the third quarter and the second half-year. SystemShort follows en-US
            // month/day/year without leading zeros.
            Assert.Equal("2024-08-05", DateUtil.ToDisplayText(date, DateFormat.Sortable, names));
            Assert.Equal("2024.08.05", DateUtil.ToDisplayText(date, DateFormat.Year4DotMonth2DotDay2, names));
            Assert.Equal("3rd Quarter 2024", DateUtil.ToDisplayText(date, DateFormat.QuarterNameAndYear, names));
            Assert.Equal("2nd Half-year 2024", DateUtil.ToDisplayText(date, DateFormat.HalfYearNameAndYear, names));
            Assert.Equal("August", DateUtil.ToDisplayText(date, DateFormat.MonthName, names));
            Assert.Equal("8/5/2024", DateUtil.ToDisplayText(date, DateFormat.SystemShort, names));
            // Only the nullable data types report IsNullable.
            Assert.True(DataType.IntegerNullable.IsNullable());
            Assert.True(DataType.DateTimeNullable.IsNullable());
            Assert.True(DataType.DurationNullable.IsNullable());
            Assert.False(DataType.Integer.IsNullable());
        }

        [Fact]
        public void LocalizationTexts()
        {
            DefaultLatteLocalizationProvider provider = new DefaultLatteLocalizationProvider();
            // The default provider uses EN. 1 February falls in the first quarter, and 30 June,
            // the last day of the first half, falls in the first half-year.
            Assert.Equal("EN", provider.LanguageCode);
            Assert.Equal("1st Quarter", provider.GetQuarterName(new DateTime(2024, 2, 1)));
            Assert.Equal("1st Half-year", provider.GetHalfYearName(new DateTime(2024, 6, 30)));
            Assert.Equal("Monday", provider.GetWeekdayName(TipDayOfWeek.Monday));
            Assert.Equal("Calendar", provider.GetSidePaneTabDescriptorTitle(WellKnownSidePaneTabDescriptorIds.Calendar));
            // Favorite activity titles are only checked to be present.
            Assert.False(string.IsNullOrEmpty(provider.GetFavoriteActivityTitle(WellKnownFavoriteActivityIds.Design)));
        }
    }
}
