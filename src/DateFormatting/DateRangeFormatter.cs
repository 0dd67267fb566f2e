/*
 * Turns start and end values, whether DataRow columns, raw objects or nullable DateTimes, into one
 * display string. The DataRow and object overloads turn null and DBNull into a missing date and
 * funnel into the DateTime? overload. That overload picks the first matching case in order:
 * nothing, only a start, only an end, values within the same minute, a same-day range, or separate
 * days. Each case builds its pieces through FormatDateTime, and TimeFormatForSingleDate drops the
 * time from a lone value at midnight. A start that lies after the end is logged but still
 * formatted.
 */
using log4net;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Runtime.Remoting.Messaging;

namespace WELRODOR.Utils.DateFormatting
{
    /// <summary>
    /// Stellt Methoden zur visuellen Repräsentation von Datumsangaben aller Art zur Verfügung.
    /// </summary>
    public class DateRangeFormatter
    {
        /// <summary>
        /// Shared by all calls; it is only used to warn about reversed ranges in the DateTime?
        /// overload.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DateRangeFormatter));
        /// <summary>
        /// Formatiert das angegebene Datum auf Basis der mitgegebenen Optionen. Ist kein Datum vorhanden wird 
        /// ein Leerstring zurückgegeben.
        /// </summary>
        /// <param name="dataRow">Eine DataRow mit enthaltenen Informationen</param>
        /// <param name="fromFieldName">Das Feld in der DataRow welches das Datum enthält</param>
        /// <param name="options">Optionales Options-Objekt</param>
        /// <returns>Formatierter Datumswert (als string) oder ein Leerstring</returns>
        public static string FormatDateRange(DataRow dataRow, string fromFieldName, DateRangeFormatOptions options = null)
        {
            // Passes null for the end so the single-date path runs; the DataRow indexer throws if
            // no column of that name exists.
            return FormatDateRange(dataRow[fromFieldName], null, options);
        }

        /// <summary>
        /// Formatiert einen Datumsbereich (Zeitbereich) auf Basis der mitgegebenen Optionen. 
        /// Leere Felder (DBNull) werden als fehlendes Datum behandelt.
        /// </summary>
        /// <param name="row">Eine DataRow mit enthaltenen Informationen</param>
        /// <param name="fromField">Das Feld in der DataRow welches das Datum enthält</param>
        /// <param name="toField">Das Feld in der DataRow welches das Datum enthält, Optional</param>
        /// <param name="options">Formatieroptionen (optional)</param>
        /// <returns>Formatierter Datumswert (als string) oder ein Leerstring</returns>
        public static string FormatDateRange(DataRow row, string fromField, string toField, DateRangeFormatOptions options = null)
        {
            // Both columns are read raw, so DBNull reaches the object overload, which treats it as
            // a missing date.
            return FormatDateRange(row[fromField], row[toField], options);
        }

        /// <summary>
        /// Formatiert einen Datumsbereich (Zeitbereich) auf Basis der mitgegebenen Optionen. To ist standardmässig null
        /// </summary>
        public static string FormatDateRange(object from, object to = null, DateRangeFormatOptions options = null)
        {
            // Null and DBNull become a missing date; any other value is unboxed and must be a
            // DateTime, or the cast throws InvalidCastException.
            DateTime? fromDate = from == null || from == DBNull.Value ? null : (DateTime?)from;
            DateTime? toDate = to == null || to == DBNull.Value ? null : (DateTime?)to;
            return FormatDateRange(fromDate, toDate, options);
        }

        /// <summary>
        /// Formatiert einen Datumsbereich (Zeitbereich) auf Basis der mitgegebenen Optionen. Falls ein from nicht vorhanden ist
        /// wird nur das to zurückgegeben. 
        /// </summary>
        /// <param name="from">Das Startdatum (Optional, wird nur das to zurückgegeben falls from == null)</param>
        /// <param name="to">Das Enddatum (Optional)</param>
        /// <param name="options">Optionales Options-Objekt</param>
        public static string FormatDateRange(DateTime? from, DateTime? to, DateRangeFormatOptions options = null)
        {
            // A null options argument is replaced with a fresh instance, so every later options
            // access can dereference it.
            options = options ?? new DateRangeFormatOptions(); // if options == null create default options
            // A start after the end is only logged with the current stack trace; formatting still
            // proceeds with the values as given.
            if (from.HasValue && to.HasValue && from.Value > to.Value)
            {
                log.WarnFormat("FormatDateRange is called with invalid date information. Parameter to must be greate than from! FROM: {0} TO: {1}", from.Value, to.Value);
                log.Warn(Environment.StackTrace);
            }


            // Case 1 - empty
            if (!from.HasValue && !to.HasValue) return string.Empty;

            // Case 2 - only from
            if (from.HasValue && !to.HasValue) return FormatDateTime(from.Value, options.FromFormatOptions.DateFormat, TimeFormatForSingleDate(from.Value, options.FromTimeFormat, options.ExcludeTimeForSingleDatesAtMidnight), " ", "", options.ShortRangeFormatFromLabel, options.CultureInfo);

            // Case 3 - only to
            if (!from.HasValue) return FormatDateTime(to.Value, options.ToFormatOptions.DateFormat, TimeFormatForSingleDate(to.Value, options.ToTimeFormat, options.ExcludeTimeForSingleDatesAtMidnight), " ", "", options.ShortRangeFormatToLabel, options.CultureInfo);

            // Case 4 - both available, equal to the minute
            TimeSpan diff = to.Value - from.Value;
            // Both values must be under a minute apart and share the same minute value. 10:15:05
            // and 10:15:40 differ by 35 s and both show minute 15, so only the start date is
            // shown. 10:15:50 and 10:16:10 are 20 s apart, but minutes 15 and 16 differ, so they
            // fall through.
            if (options.CombineDatesEqualToMinuteAndExcludeTime && diff < TimeSpan.FromMinutes(1))
            {
                if (from.Value.Minute == to.Value.Minute)
                {
                    return FormatDateTime(from.Value, options.FromFormatOptions.DateFormat, null, " ", "", null, null);
                }
            }

            // Case 5 (same day or optional format)
            if (options.ExcludeToDateWhenSameDay && diff < TimeSpan.FromDays(1))
            {
                // Values under a day apart on the same day of the year, such as 09:00 and 17:00,
                // drop the end date and show only its time. 22:00 to 06:00 the next morning is
                // under a day apart but falls on different days, so it falls through.
                if (from.Value.DayOfYear == to.Value.DayOfYear)
                {
                    // Without an end time format, the result is just the start date and time.
                    if (string.IsNullOrEmpty(options.ToTimeFormat))
                    {
                        return FormatDateTime(from.Value, options.FromFormatOptions.DateFormat, options.FromFormatOptions.TimeFormat, options.DateTimeSeparator, "", null, null);
                    }
                    // The result is the start date and time, then ToTimeSeparator, then the end
                    // value formatted with no date format, so only its time text and any
                    // RangeOClockSuffix appear.
                    return string.Format(
                        "{0}{1}{2}",
                        FormatDateTime(from.Value, options.FromFormatOptions.DateFormat, options.FromFormatOptions.TimeFormat, options.DateTimeSeparator, "", null, null),
                        options.ToTimeSeparator,
                        FormatDateTime(to.Value, null, options.ToTimeFormat, options.DateTimeSeparator, options.RangeOClockSuffix, null, null)
                        );
                }
            }

            // Default case (from - to, both dates available or optional format)
            if (options.ExcludeTimeForSeparateDays || (options.FromTimeFormat == null && options.ToFormatOptions.TimeFormat == null))
            {
                // date part only
                return string.Format("{0}{1}{2}",
                        FormatDateTime(from.Value, options.FromFormatOptions.DateFormat, null, " ", "", null, null),
                        options.ToDateSeparator,
                        FormatDateTime(to.Value, options.ToFormatOptions.DateFormat, null, " ", "", null, null));
            }
            // date and time
            return string.Format("{0}{1}{2}",
                        FormatDateTime(from.Value, options.FromFormatOptions.DateFormat, options.FromFormatOptions.TimeFormat, options.DateTimeSeparator, options.RangeOClockSuffix, null, null),
                        options.ToDateSeparator,
                        FormatDateTime(to.Value, options.ToFormatOptions.DateFormat, options.ToFormatOptions.TimeFormat, options.DateTimeSeparator, options.RangeOClockSuffix, null, null));
        }

        /// <summary>
        /// Joins an optional prefix label, the date, the separator, the time and the suffix, using
        /// the given culture or InvariantCulture when none is passed. The separator only appears
        /// when both a date format and a time format are present.
        /// </summary>
        private static string FormatDateTime(DateTime date, string dateFormat, string timeFormat = null, string dateTimeSeparator = " ", string oClockSuffix = "", string shortFormatPrefix = null, CultureInfo cultureInfo = null)
        {
            // Null rather than empty, so concatenation adds nothing when no label is given.
            var formattedShortFormatPrefix = string.IsNullOrEmpty(shortFormatPrefix) ? null : shortFormatPrefix + " ";

            if (string.IsNullOrEmpty(timeFormat))
            {
                // Returns the date alone with no suffix; if dateFormat is also null or empty,
                // DateTime.ToString falls back to the general "G" pattern.
                return formattedShortFormatPrefix + date.ToString(dateFormat, cultureInfo != null ? cultureInfo : CultureInfo.InvariantCulture);
            }

            // add the oClock only to time...
            var formattedOClockSuffix = string.IsNullOrEmpty(oClockSuffix) ? string.Empty : " " + oClockSuffix;

            // Returns the time alone plus any suffix, as for the end time of a same-day range.
            if (string.IsNullOrEmpty(dateFormat))
            {
                return formattedShortFormatPrefix + date.ToString(timeFormat, cultureInfo != null ? cultureInfo : CultureInfo.InvariantCulture) + formattedOClockSuffix;
            }

            var formattedDateTime = date.ToString(dateFormat, cultureInfo != null ? cultureInfo : CultureInfo.InvariantCulture)
                                       + dateTimeSeparator
                                       + date.ToString(timeFormat, cultureInfo != null ? cultureInfo : CultureInfo.InvariantCulture);

            return formattedShortFormatPrefix + formattedDateTime + formattedOClockSuffix;
        }

        /// <summary>
        /// Returns null, which makes FormatDateTime print the date alone, only when the flag is set
        /// and the value is exactly 00:00:00; milliseconds are not checked. A value of 00:00:30
        /// keeps the time format.
        /// </summary>
        private static string TimeFormatForSingleDate(DateTime date, string timeFormat, bool excludeTimeForSingleDatesAtMidnight)
        {
            // return the timeformat if no specific behavior
            if (!excludeTimeForSingleDatesAtMidnight || date.Hour != 0 || date.Minute != 0 || date.Second != 0) { return timeFormat; }

            // Only return if date is midnight and we want to exclude it
            return null;
        }

    }

    /// <summary>
    /// Mögliche Formatierungsoptionen bei Daten.
    /// </summary>
    public enum DateFormatting
    {
        /// <summary>
        /// Format von "Anzeige bis Datum" wird nicht angezeigt.
        /// </summary>
        none,
        /// <summary>
        /// Format vom "Anzeige von Datum".
        /// </summary>
        fromOnly,
        /// <summary>
        /// Format von "Anzeige bis Datum".
        /// </summary>
        toOnly,
        /// <summary>
        /// Format von "Anzeige von Datum" + "Anzeige bis Datum".
        /// </summary>
        both
    }

}
