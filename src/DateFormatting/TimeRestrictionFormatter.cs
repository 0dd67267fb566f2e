/*
 * Builds date-range options from localized strings fetched through a caller-supplied key-to-text
 * function and hands them to DateRangeFormatter.FormatDateRange. Missing dates, labels and
 * same-day shortening therefore follow that method's cases. TimeRestriction always uses the
 * built-in keys, while GetDateRange lets callers swap each key and choose whether ranges over
 * separate days keep their times. FormatWeeks renders either a date or a week count.
 */
using System;

namespace WELRODOR.Utils.DateFormatting
{
    public class TimeRestrictionFormatter
    {
        /// <summary>
        /// These are lookup keys passed to langSetMapper; the returned strings become format
        /// patterns or labels.
        /// </summary>
        public const string DATE_FORMAT_KEY = "ShortDateFormatString";
        public const string TIME_FORMAT_KEY = "TimeOnlyString";
        public const string RESTRICTEDFROM = "LearnerDesktop.ToggleControl.Text.RestrictedFrom";
        public const string RESTRICTEDTO = "LearnerDesktop.ToggleControl.Text.RestrictedTill";
        public const string WEEK = "AdminTool.General.Week";
        public const string WEEKS = "AdminTool.General.Weeks";
        public const string SERVERDATEFORMAT = "AdminTool.DateTimePicker.ServerDateFormat";

        public static string TimeRestriction(DateTime? startDate, DateTime? endDate, Func<string,string> langSetMapper)
        {
            var dateRangeFormatOptions = new DateRangeFormatOptions()
            {
                DateFormat = langSetMapper(DATE_FORMAT_KEY),
                TimeFormat = langSetMapper(TIME_FORMAT_KEY),
                ShortRangeFormatFromLabel = langSetMapper(RESTRICTEDFROM),
                ShortRangeFormatToLabel = langSetMapper(RESTRICTEDTO)
            };

            return DateRangeFormatter.FormatDateRange(startDate, endDate, dateRangeFormatOptions);
        }

        /// <summary>
        /// Each null key argument falls back to the matching constant; by default
        /// excludeTimeForSeparateDays is true, so ranges over separate days show dates without
        /// times.
        /// </summary>
        public static string GetDateRange(DateTime? availableFrom, DateTime? availableTo, Func<string,string> langSetMapper, 
            string dateFormatKey = null, string timeFormatKey = null, string shortFormatFromKey = null, string shortFormatToKey = null, 
            bool excludeTimeForSeparateDays = true)
        {

            DateRangeFormatOptions dateRangeFormatOptions = new DateRangeFormatOptions()
            {
                DateFormat = langSetMapper(dateFormatKey == null ? DATE_FORMAT_KEY : dateFormatKey),
                TimeFormat = langSetMapper(timeFormatKey == null ? TIME_FORMAT_KEY : timeFormatKey),
                ShortRangeFormatFromLabel = langSetMapper(shortFormatFromKey == null ? RESTRICTEDFROM : shortFormatFromKey),
                ShortRangeFormatToLabel = langSetMapper(shortFormatToKey == null ? RESTRICTEDTO : shortFormatToKey),
                ExcludeTimeForSeparateDays = excludeTimeForSeparateDays
            };
            
            return DateRangeFormatter.FormatDateRange(availableFrom, availableTo, dateRangeFormatOptions);
        }

        public static string FormatWeeks(DateTime? date, int? weeks, Func<string,string> langSetMapper)
        {
            // A date takes precedence over a week count; it is formatted with the pattern returned
            // for SERVERDATEFORMAT and, with no format provider given, the current culture.
            if (date != null)
            {
                return date.Value.ToString(langSetMapper(SERVERDATEFORMAT));
            }

            if (weeks != null)
            {
                // Only exactly 1 uses the singular label; 3 gives "3 " plus the plural label, and
                // 0 or negative counts also take the plural.
                return $"{weeks} {(weeks == 1 ? langSetMapper(WEEK) : langSetMapper(WEEKS))}";
            }

            return String.Empty;
        }
    }
}
