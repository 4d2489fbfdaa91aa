/*
 * Formats a money amount for display with its currency's pattern and symbol; the purse overload
 * looks up the purse's currency and formats its balance.
 */
using System;
using dbcontext;
using dbcontext.Local.FS;
using System.Threading;
using System.Windows;
namespace Generic.Helpers
{
    public static class GenericHelper
    {
        public static string GetPrintFormat(decimal value, Currency currency)
        {
            if (currency != null)
            {
                string format = currency.Format;
                // Patterns of two characters or fewer fall back to the default "#{VALUE}{SIGN}#".
                if (currency.Format.Length <= 2)
                    format = "#{VALUE}{SIGN}#";

                // The outer character at each end is dropped, so "#{VALUE}{SIGN}#" becomes
                // "{VALUE}{SIGN}". For 12.5 this yields "12.5" followed by the currency's display
                // text.
                format = format.Substring(1, format.Length - 2);

                // Zero is written as "0" explicitly; "0.##" keeps the leading zero below one.
                if (value == 0.0m)
                    format = format.Replace("{VALUE}", "0");
                else
                    format = format.Replace("{VALUE}", value.ToString("0.##", Thread.CurrentThread.CurrentCulture)); // Перестраховка на разделитель

                format = format.Replace("{SIGN}", FSystem.GetCurrencyDisplayByID(currency.ID));

                return format;
            }
            // With no currency the raw value is followed by " ?", e.g. "12.5 ?".
            return String.Format("{0} ?", value);
        }

        public static string GetPrintFormat(Purse purse)
        {
            Currency c = FSystem.GetCurrencyByID(purse.CurrencyID);
            return GetPrintFormat(purse.Value, c);
        }
    }
}
