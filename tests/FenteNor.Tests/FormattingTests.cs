using System;
using System.Globalization;
using System.Threading;

using FenteNor.Cafe.DataTypes;
using Xunit;

namespace FenteNor.Tests
{
    public class FormattingTests
    {
        public FormattingTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void DurationInHoursAndMinutes()
        {
            TimeSpan duration = new TimeSpan(2, 5, 0);
            string text = DurationUtil.ToDisplayText(ref duration, DurationFormat.OptionStandard, 480, "PD", false);
            Assert.Equal("2:05", text);
        }

        [Fact]
        public void TimeParsedFromDisplayText()
        {
            Assert.Equal(new TimeSpan(13, 30, 0), TimeUtil.FromDisplayText("13:30"));
        }
    }
}
