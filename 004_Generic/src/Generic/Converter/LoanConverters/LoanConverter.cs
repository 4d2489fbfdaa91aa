/*
 * One-way WPF converter that renders a loan as amount plus percent equals total, with both sums
 * formatted in the loan's currency.
 */
using System;
using System.Windows.Data;
using System.Text;
using Generic.Helpers;
using dbcontext;

namespace Generic.Converter.LoanConverters
{
    public class LoanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Loan loan = (Loan)value;
            StringBuilder sb = new StringBuilder();

            // The currency is looked up in the local cache by the loan's CurrencyID.
            Currency curr = dbcontext.Local.FS.FSystem.GetCurrencyByID(loan.CurrencyID);

            sb.Append(GenericHelper.GetPrintFormat(loan.Amount, curr));
            sb.Append(" + ");
            sb.AppendFormat("{0}%", loan.Percents);
            sb.Append(" = ");
            // Simple interest on the principal: Amount 1000 with Percents 10 gives 1000 + 10000 /
            // 100 = 1100.
            decimal res = loan.Amount + (loan.Amount * loan.Percents) / 100;
            sb.AppendFormat("{0}", GenericHelper.GetPrintFormat(res, curr));

            return sb.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
