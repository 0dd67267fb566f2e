/*
 * Plays a caller of the library: configures log4net, prints FormatDateRange for a lone start, a
 * same-day range, separate days and a reversed range (which logs a WARN), then TimeRestriction,
 * GetDateRange and FormatWeeks with a small key-to-text mapper of its own.
 */
using System;
using System.Collections.Generic;
using log4net.Config;
using WELRODOR.Utils.DateFormatting;

namespace WELRODOR.Utils.Example
{
    public static class Program
    {
        /// <summary>
        /// Texts maps each key that TimeRestrictionFormatter asks for to its display text.
        /// DATE_FORMAT_KEY is day-first here and SERVERDATEFORMAT is year-first, so the output
        /// shows which of the two keys a method read.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { TimeRestrictionFormatter.DATE_FORMAT_KEY, "dd.MM.yyyy" },
            { TimeRestrictionFormatter.TIME_FORMAT_KEY, "HH:mm" },
            { TimeRestrictionFormatter.RESTRICTEDFROM, "Restricted from" },
            { TimeRestrictionFormatter.RESTRICTEDTO, "Restricted till" },
            { TimeRestrictionFormatter.WEEK, "week" },
            { TimeRestrictionFormatter.WEEKS, "weeks" },
            { TimeRestrictionFormatter.SERVERDATEFORMAT, "yyyy-MM-dd" }
        };

        public static void Main()
        {
            // This configures log4net with a console appender on the root logger, so the WARN from
            // the reversed range below appears next to the printed lines.
            BasicConfigurator.Configure();

            // start and sameDayEnd fall on the same calendar day, and laterEnd is two days later,
            // so together they reach the same-day case and the separate-days case.
            var start = new DateTime(2021, 3, 4, 8, 30, 0);
            var sameDayEnd = new DateTime(2021, 3, 4, 12, 15, 0);
            var laterEnd = new DateTime(2021, 3, 6, 12, 15, 0);

            Console.WriteLine("Lone start:     " + DateRangeFormatter.FormatDateRange(start, null));
            Console.WriteLine("Same day:       " + DateRangeFormatter.FormatDateRange(start, sameDayEnd));
            Console.WriteLine("Separate days:  " + DateRangeFormatter.FormatDateRange(start, laterEnd));
            // The ends are passed in reverse order. The tests expect the text exactly as given,
            // "06.03.2021 12:15 - 04.03.2021 08:30", plus a WARN event.
            Console.WriteLine("Reversed:       " + DateRangeFormatter.FormatDateRange(laterEnd, start));

            // The dictionary indexer throws KeyNotFoundException, so any key outside these seven
            // ends the run.
            Func<string, string> mapper = key => Texts[key];
            Console.WriteLine("TimeRestriction: " + TimeRestrictionFormatter.TimeRestriction(null, laterEnd, mapper));
            Console.WriteLine("GetDateRange:    " + TimeRestrictionFormatter.GetDateRange(start, laterEnd, mapper));
            // With no date, FormatWeeks counts weeks, so 3 reads "3 weeks". The call after it
            // gives a date and no count, so it prints the date instead.
            Console.WriteLine("FormatWeeks:     " + TimeRestrictionFormatter.FormatWeeks(null, 3, mapper));
            Console.WriteLine("FormatWeeks:     " + TimeRestrictionFormatter.FormatWeeks(laterEnd, null, mapper));
        }
    }
}
