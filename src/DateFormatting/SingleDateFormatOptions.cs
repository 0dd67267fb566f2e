/*
 * Holds settings for formatting a single date: "dd.MM.yyyy" for the date and "HH:mm" for the time
 * by default, with the time excluded at midnight and no o'clock suffix (null) unless one is set.
 */
namespace WELRODOR.Utils.DateFormatting
{
    public class SingleDateFormatOptions
    {
        private string _dateFormat = "dd.MM.yyyy";
        public string DateFormat { get { return _dateFormat; } 
                                    set {_dateFormat = value;}}
        
        public string OClockSuffix { get; set; }
        
        private string _timeFormat = "HH:mm";
        public string TimeFormat {  get { return _timeFormat; } 
                                    set {_timeFormat = value;}}

        private bool _excludeTimeAtMidnight = true;
        public bool ExcludeTimeAtMidnight {  get { return _excludeTimeAtMidnight; } 
                                             set { _excludeTimeAtMidnight = value; } }
    }
}
