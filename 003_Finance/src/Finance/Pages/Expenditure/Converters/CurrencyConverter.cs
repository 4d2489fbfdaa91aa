/*
 * Formats a Purse for one-way WPF binding as its value printed in its currency, which is looked up
 * by CurrencyID. Any non-Purse input, including null, shows "?", and ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using Generic.Helpers;
using dbcontext;
using dbcontext.Local.FS;
using Localization;

namespace Finance.Pages.Expenditure.Converters
{
    public class CurrencyConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Purse purse = value as Purse;
            if (purse != null)
            {
                Currency type = FSystem.GetCurrencyByID(purse.CurrencyID);
                return GenericHelper.GetPrintFormat(purse.Value, type);
            }
            return "?";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
