/*
 * Two one-way converters that display a Purse: one shows its balance formatted for its currency,
 * the other shows its currency name. Both accept any value and fall back to placeholder text when
 * it is not a Purse.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using dbcontext;

namespace Generic.Templates.Converters
{
    public class CurrencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Purse p = value as Purse;
            if (p != null)
            {
                return Generic.Helpers.GenericHelper.GetPrintFormat(p.Value, dbcontext.Local.FS.FSystem.GetCurrencyByID(p.CurrencyID));
            }
            // A null or non-Purse value shows a question mark.
            return "?";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    class CurrencyNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Purse p = value as Purse;
            // A null or non-Purse value shows the localized unknown text instead.
            return p!=null?dbcontext.Local.FS.FSystem.GetCurrencyNameByID(p.CurrencyID):Localization.LocalizationManager.Str("UNKNOWN_TEXT");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
