/*
 * Checks rules that need no database: how loan and debt importance follows the time left before
 * expiration, how a loan's amount grows by its percent, how money converts between two rates, and
 * how an amount prints without a currency.
 */
using System;
using dbcontext;
using Generic.Business;
using Generic.Helpers;
using Xunit;

namespace Tests
{
    public class RulesTests
    {
        [Fact]
        public void LoanImportanceFollowsDaysLeft()
        {
            // Already expired gives 0, 12 or 36 hours left gives 1, and five days left gives 2.
            Assert.Equal(0, Loans.Importance(new Loan { Expiration = DateTime.Now.AddHours(-1) }));
            Assert.Equal(1, Loans.Importance(new Loan { Expiration = DateTime.Now.AddHours(36) }));
            Assert.Equal(1, Loans.Importance(new Loan { Expiration = DateTime.Now.AddHours(12) }));
            Assert.Equal(1, Debts.Importance(new Debt { Expiration = DateTime.Now.AddHours(12) }));
            Assert.Equal(2, Loans.Importance(new Loan { Expiration = DateTime.Now.AddDays(5) }));
        }

        [Fact]
        public void LoanAmountAddsPercents()
        {
            // 1000 plus 12 percent of it is 1120.
            Assert.Equal(1120m, Loans.Amount(new Loan { Amount = 1000m, Percents = 12m }));
        }

        [Fact]
        public void ConvertMoneyGoesThroughTheCommonBase()
        {
            var from = new Currency { Rate = 2m };
            var to = new Currency { Rate = 3m };

            // The amount is divided by the source rate and multiplied by the target rate: 100 / 2
            // * 3 = 150.
            Assert.Equal(150m, CurrencyHelper.ConvertMoney(100m, from, to));
        }

        [Fact]
        public void PrintFormatWithoutCurrencyShowsQuestionMark()
        {
            // With no currency, the number is printed in the current culture followed by a space
            // and a question mark.
            Assert.Equal(string.Format("{0} ?", 12.5m), GenericHelper.GetPrintFormat(12.5m, null));
        }
    }
}
