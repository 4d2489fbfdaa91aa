/*
 * Formats a DateTime for display as its short date, followed by the whole days from today and a
 * localized suffix.
 */
using System;
using System.Windows.Data;
using System.Windows;
using dbcontext;
using dbcontext.Local;
using dbcontext.Local.FS;
using System.Globalization;
using Localization;

namespace Generic.Converter.DebtConverters
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date = (DateTime)value;
            // Parsing the short date strings drops the time of day, so the difference counts
            // calendar days: the 10th seen on the 7th gives 3, and a past date gives a negative
            // count.
            DateTime dtString = DateTime.Parse(date.ToShortDateString());
            DateTime now = DateTime.Parse(DateTime.Now.ToShortDateString());
            string dateString = String.Format("{0} ({1} {2})", date.ToShortDateString(),(dtString - now).Days, LocalizationManager.Str("DAYS_REMAINING_TEXT"));
            return dateString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
