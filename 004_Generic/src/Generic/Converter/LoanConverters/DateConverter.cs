/*
 * One-way WPF value converter that shows a date followed by the whole number of days left until
 * it.
 */
using System;
using System.Windows.Data;
using Localization;

namespace Generic.Converter.LoanConverters
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime date = (DateTime)value;
            // Round-tripping both dates through the short date string drops the time of day, so a
            // date three days ahead at 08:00, read at 20:00 today, gives 3 days rather than 2;
            // past dates give negative counts.
            DateTime date1 = DateTime.Parse(date.ToShortDateString());
            DateTime date2 = DateTime.Parse(DateTime.Now.ToShortDateString());
            string res = String.Format("{0} ({1} {2})", date.ToShortDateString(),  (date1 - date2).Days, LocalizationManager.Str("DAYS_REMAINING_TEXT"));
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
