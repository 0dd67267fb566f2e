/*
 * Tests TimeRestrictionFormatter with a key-to-text mapper that knows only the keys it is given, so a
 * wrong key fails the lookup.
 */
using System;
using System.Collections.Generic;
using WELRODOR.Utils.DateFormatting;
using Xunit;

namespace WELRODOR.Utils.Tests
{
    public class TimeRestrictionFormatterTests
    {
        private static readonly DateTime March4 = new DateTime(2021, 3, 4, 8, 30, 0);
        private static readonly DateTime March6 = new DateTime(2021, 3, 6, 12, 15, 0);

        /// <summary>
        /// The Custom entries exist only for GetDateRange's key parameters. Every other key that a
        /// method reads must be present here as well.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { TimeRestrictionFormatter.DATE_FORMAT_KEY, "yyyy-MM-dd" },
            { TimeRestrictionFormatter.TIME_FORMAT_KEY, "HH.mm" },
            { TimeRestrictionFormatter.RESTRICTEDFROM, "from" },
            { TimeRestrictionFormatter.RESTRICTEDTO, "till" },
            { TimeRestrictionFormatter.WEEK, "week" },
            { TimeRestrictionFormatter.WEEKS, "weeks" },
            { TimeRestrictionFormatter.SERVERDATEFORMAT, "dd/MM/yyyy" },
            { "Custom.Date", "MM/dd" },
            { "Custom.From", "since" }
        };

        /// <summary>
        /// For an unknown key, the indexer throws KeyNotFoundException, which fails the test
        /// instead of letting the formatter fall back.
        /// </summary>
        private static string Mapper(string key)
        {
            return Texts[key];
        }

        [Fact]
        public void TimeRestrictionUsesTheBuiltInKeys()
        {
            // A lone start takes the RESTRICTEDFROM text and keeps its time, using
            // TIME_FORMAT_KEY's "HH.mm".
            Assert.Equal("from 2021-03-04 08.30", TimeRestrictionFormatter.TimeRestriction(March4, null, Mapper));
            Assert.Equal("till 2021-03-06 12.15", TimeRestrictionFormatter.TimeRestriction(null, March6, Mapper));
        }

        [Fact]
        public void GetDateRangeTakesCustomKeysAndKeepsTimesOnlyWhenAsked()
        {
            // Custom.From replaces the from label and Custom.Date replaces the date pattern. The
            // time pattern still comes from TIME_FORMAT_KEY.
            Assert.Equal("since 03/04 08.30", TimeRestrictionFormatter.GetDateRange(March4, null, Mapper, "Custom.Date", shortFormatFromKey: "Custom.From"));
            // Without the named argument, times are dropped for separate days. So here the default
            // for excluding times is true, unlike
            // DateRangeFormatOptions.ExcludeTimeForSeparateDays.
            Assert.Equal("03/04 - 03/06", TimeRestrictionFormatter.GetDateRange(March4, March6, Mapper, "Custom.Date"));
            Assert.Equal("03/04 08.30 - 03/06 12.15", TimeRestrictionFormatter.GetDateRange(March4, March6, Mapper, "Custom.Date", excludeTimeForSeparateDays: false));
        }

        [Fact]
        public void FormatWeeksPrefersTheDateThenCountsWeeks()
        {
            // When a date is present, the count 3 is ignored and the date is printed with the
            // SERVERDATEFORMAT pattern, not DATE_FORMAT_KEY.
            Assert.Equal(March4.ToString("dd/MM/yyyy"), TimeRestrictionFormatter.FormatWeeks(March4, 3, Mapper));
            // A count of 1 takes the singular WEEK text, and 3 takes WEEKS.
            Assert.Equal("1 week", TimeRestrictionFormatter.FormatWeeks(null, 1, Mapper));
            Assert.Equal("3 weeks", TimeRestrictionFormatter.FormatWeeks(null, 3, Mapper));
            // With neither a date nor a count, the result is the empty string.
            Assert.Equal("", TimeRestrictionFormatter.FormatWeeks(null, null, Mapper));
        }
    }
}
