/*
 * Formats a Debt for display as "amount + percent% = total". Both amounts are printed in the
 * debt's own currency through GenericHelper.GetPrintFormat. The conversion only works one way, and
 * ConvertBack returns null.
 */
using System;
using System.Linq;
using System.Windows.Data;
using dbcontext;
using System.Text;
using dbcontext.Local.FS;
using Generic.Helpers;

namespace Generic.Converter.DebtConverters
{
    public class DebtConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a Debt. Any other type makes this cast throw.
            Debt debt = (Debt)value;
            StringBuilder str = new StringBuilder();

            dbcontext.Currency currency = dbcontext.Local.FS.FSystem.GetCurrencyByID(debt.CurrencyID);

            str.Append(GenericHelper.GetPrintFormat(debt.Amount, currency));
            str.Append(" + ");
            str.AppendFormat("{0}%",debt.Percents);
            str.Append(" = ");
            // The total adds simple percentage interest. Example: an Amount of 200 at Percents 5
            // gives 200 + 10 = 210.
            decimal totalAmaunt = debt.Amount + debt.Amount * debt.Percents / 100;
            str.AppendFormat("{0}",  GenericHelper.GetPrintFormat(totalAmaunt, currency));

            return str.ToString();
            }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
