/*
 * Holds settings for formatting a date range: the From and To single-date options, the labels for a
 * lone start or end, the separators, an optional o'clock suffix and culture, and the flags that pick
 * DateRangeFormatter's cases. DateFormat and TimeFormat set the same pattern on both ends.
 */
using System.Globalization;

namespace WELRODOR.Utils.DateFormatting
{
    public class DateRangeFormatOptions
    {
        /// <summary>
        /// Both option sets are created once and cannot be replaced, so callers change them in
        /// place, for example options.ToFormatOptions.TimeFormat = null.
        /// </summary>
        private readonly SingleDateFormatOptions _fromFormatOptions = new SingleDateFormatOptions();
        public SingleDateFormatOptions FromFormatOptions { get { return _fromFormatOptions; } }

        private readonly SingleDateFormatOptions _toFormatOptions = new SingleDateFormatOptions();
        public SingleDateFormatOptions ToFormatOptions { get { return _toFormatOptions; } }

        /// <summary>
        /// The setter writes both ends, but the getter reads From only. Once the ends are set
        /// separately, this value no longer tells you anything about To.
        /// </summary>
        public string DateFormat { get { return FromFormatOptions.DateFormat; }
                                   set { FromFormatOptions.DateFormat = value; ToFormatOptions.DateFormat = value; } }

        public string TimeFormat { get { return FromFormatOptions.TimeFormat; }
                                   set { FromFormatOptions.TimeFormat = value; ToFormatOptions.TimeFormat = value; } }

        /// <summary>
        /// These are read-only views of each end's time pattern. To change one end alone, set
        /// TimeFormat on FromFormatOptions or ToFormatOptions.
        /// </summary>
        public string FromTimeFormat { get { return FromFormatOptions.TimeFormat; } }

        public string ToTimeFormat { get { return ToFormatOptions.TimeFormat; } }

        /// <summary>
        /// This label goes in front of a lone start, and the next one in front of a lone end. The
        /// tests expect ShortRangeFormatToLabel = "until" to give "until 05.03.2021 18:45".
        /// </summary>
        public string ShortRangeFormatFromLabel { get; set; }

        public string ShortRangeFormatToLabel { get; set; }

        /// <summary>
        /// It defaults to false, so a range over separate days keeps both times. When true, the
        /// tests expect "04.03.2021 - 06.03.2021".
        /// </summary>
        public bool ExcludeTimeForSeparateDays { get; set; }

        /// <summary>
        /// When true, a lone date at 00:00 prints as "04.03.2021" instead of "04.03.2021 00:00".
        /// </summary>
        private bool _excludeTimeForSingleDatesAtMidnight = true;
        public bool ExcludeTimeForSingleDatesAtMidnight { get { return _excludeTimeForSingleDatesAtMidnight; }
                                                          set { _excludeTimeForSingleDatesAtMidnight = value; } }

        /// <summary>
        /// Ends within the same clock minute collapse to the start date: 08:30:05 to 08:30:40 gives
        /// "04.03.2021". 08:30:50 to 08:31:10 is only 20 seconds apart but spans two minutes, so
        /// both times show.
        /// </summary>
        private bool _combineDatesEqualToMinuteAndExcludeTime = true;
        public bool CombineDatesEqualToMinuteAndExcludeTime { get { return _combineDatesEqualToMinuteAndExcludeTime; }
                                                              set { _combineDatesEqualToMinuteAndExcludeTime = value; } }

        /// <summary>
        /// When true, a same-day range prints the end time only, as in "04.03.2021 08:30 - 12:15".
        /// If the To time pattern is null, the tests expect only the start.
        /// </summary>
        private bool _excludeToDateWhenSameDay = true;
        public bool ExcludeToDateWhenSameDay { get { return _excludeToDateWhenSameDay; }
                                               set { _excludeToDateWhenSameDay = value; } }

        /// <summary>
        /// Null unless set. The de-DE test shows the "MMMM" pattern producing the month name in
        /// this culture.
        /// </summary>
        public CultureInfo CultureInfo { get; set; }

        private string _dateTimeSeparator = " ";
        public string DateTimeSeparator { get { return _dateTimeSeparator; }
                                          set { _dateTimeSeparator = value; } }

        /// <summary>
        /// With the defaults, ToTimeSeparator joins a start to a same-day end time, and
        /// ToDateSeparator joins two full dates; both default to " - ".
        /// </summary>
        private string _toTimeSeparator = " - ";
        public string ToTimeSeparator { get { return _toTimeSeparator; }
                                        set { _toTimeSeparator = value; } }

        private string _toDateSeparator = " - ";
        public string ToDateSeparator { get { return _toDateSeparator; }
                                        set { _toDateSeparator = value; } }

        /// <summary>
        /// This suffix follows each time shown. It appears once after a same-day range ("08:30 -
        /// 12:15 h") and after both times when the days differ.
        /// </summary>
        public string RangeOClockSuffix { get; set; }
    }
}
