/*
 * A one-way converter that prints a decimal using the current thread's culture rather than the
 * culture passed to Convert; ConvertBack always returns null.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Threading;

namespace Generic.Converter
{
    class RateConveter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((decimal)value).ToString(Thread.CurrentThread.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
