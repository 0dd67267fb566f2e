/*
 * Tests DateRangeFormatter.FormatDateRange through its DateTime?, object and DataRow overloads with
 * default and changed DateRangeFormatOptions: each of its cases, and the WARN for a reversed range.
 */
using System;
using System.Data;
using System.Globalization;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using WELRODOR.Utils.DateFormatting;
using Xunit;

namespace WELRODOR.Utils.Tests
{
    public class DateRangeFormatterTests
    {
        private static readonly DateTime March4 = new DateTime(2021, 3, 4, 8, 30, 0);
        private static readonly DateTime March6 = new DateTime(2021, 3, 6, 12, 15, 0);

        /// <summary>
        /// Most tests pass null options, so their expectations show the defaults: "dd.MM.yyyy"
        /// dates and "HH:mm" times.
        /// </summary>
        private static string Format(DateTime? from, DateTime? to, DateRangeFormatOptions options = null)
        {
            return DateRangeFormatter.FormatDateRange(from, to, options);
        }

        [Fact]
        public void LoneValuesShowTheirTimeUnlessAtMidnight()
        {
            // Two missing ends give an empty string, with no label.
            Assert.Equal("", Format(null, null));
            Assert.Equal("04.03.2021 08:30", Format(March4, null));
            Assert.Equal("04.03.2021", Format(March4.Date, null));
            // March4.Date is midnight, so ExcludeTimeForSingleDatesAtMidnight alone decides
            // whether "00:00" is printed.
            Assert.Equal("04.03.2021 00:00", Format(March4.Date, null, new DateRangeFormatOptions { ExcludeTimeForSingleDatesAtMidnight = false }));
            Assert.Equal("until 05.03.2021 18:45", Format(null, new DateTime(2021, 3, 5, 18, 45, 0), new DateRangeFormatOptions { ShortRangeFormatToLabel = "until" }));
            // Only an end at midnight is given. The culture turns "MMMM" into a German month name,
            // and no label appears because ShortRangeFormatToLabel is unset.
            Assert.Equal("März", Format(null, March4.Date, new DateRangeFormatOptions { DateFormat = "MMMM", CultureInfo = new CultureInfo("de-DE") }));
        }

        [Fact]
        public void ValuesWithinOneMinuteShowTheStartDateOnly()
        {
            // 08:30:05 and 08:30:40 share a minute, so the result collapses to the start date.
            // 08:30:50 and 08:31:10 fall in different minutes, so both times show.
            Assert.Equal("04.03.2021", Format(March4.AddSeconds(5), March4.AddSeconds(40)));
            Assert.Equal("04.03.2021 08:30 - 08:31", Format(March4.AddSeconds(50), March4.AddSeconds(70)));
        }

        [Fact]
        public void SameDayRangeShowsTheEndTimeOnly()
        {
            Assert.Equal("04.03.2021 08:30 - 12:15", Format(March4, March4.Date.AddHours(12.25)));
            // 22:00 plus 8 hours is 06:00 on the next day, so the range counts as separate days
            // and both dates show.
            Assert.Equal("04.03.2021 22:00 - 05.03.2021 06:00", Format(March4.Date.AddHours(22), March4.Date.AddHours(30)));
        }

        [Fact]
        public void SameDayRangeWithoutEndTimeFormatShowsTheStartOnly()
        {
            var options = new DateRangeFormatOptions();
            // Only the end's time pattern is cleared. The combined TimeFormat setter would clear
            // the start's pattern as well.
            options.ToFormatOptions.TimeFormat = null;
            Assert.Equal("04.03.2021 08:30", Format(March4, March4.AddHours(2), options));
        }

        [Fact]
        public void RangeOClockSuffixFollowsEveryShownTime()
        {
            var options = new DateRangeFormatOptions { RangeOClockSuffix = "h" };
            Assert.Equal("04.03.2021 08:30 - 12:15 h", Format(March4, March4.Date.AddHours(12.25), options));
            Assert.Equal("04.03.2021 08:30 h - 06.03.2021 12:15 h", Format(March4, March6, options));
        }

        [Fact]
        public void SeparateDaysShowTimesUnlessExcluded()
        {
            Assert.Equal("04.03.2021 08:30 - 06.03.2021 12:15", Format(March4, March6));
            Assert.Equal("04.03.2021 - 06.03.2021", Format(March4, March6, new DateRangeFormatOptions { ExcludeTimeForSeparateDays = true }));
        }

        [Fact]
        public void ReversedRangeIsFormattedAsGivenAndWarned()
        {
            // A MemoryAppender is attached to the repository of the library's assembly so the
            // formatter's log events can be inspected afterwards.
            var appender = new MemoryAppender();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(DateRangeFormatter).Assembly), appender);

            Assert.Equal("06.03.2021 12:15 - 04.03.2021 08:30", Format(March6, March4));
            // Only the level of the event is checked, not its message.
            Assert.Contains(appender.GetEvents(), e => e.Level == Level.Warn);
        }

        [Fact]
        public void NullAndDBNullObjectsAreMissingDates()
        {
            // The object overload treats null and DBNull.Value alike as a missing date.
            Assert.Equal("", DateRangeFormatter.FormatDateRange((object)null, DBNull.Value));
            Assert.Equal("04.03.2021 08:30", DateRangeFormatter.FormatDateRange((object)March4, DBNull.Value));
        }

        [Fact]
        public void DataRowDBNullColumnIsAMissingDate()
        {
            var table = new DataTable();
            table.Columns.Add("From", typeof(DateTime));
            table.Columns.Add("To", typeof(DateTime));
            // The To column holds DBNull.Value, which the DataRow overload reads as a missing
            // date.
            DataRow row = table.Rows.Add(March4, DBNull.Value);

            Assert.Equal("04.03.2021 08:30", DateRangeFormatter.FormatDateRange(row, "From", "To"));
            // Only the To column is named, and it holds DBNull, so nothing is printed.
            Assert.Equal("", DateRangeFormatter.FormatDateRange(row, "To"));
        }
    }
}
