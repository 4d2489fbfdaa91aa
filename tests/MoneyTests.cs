/*
 * Exercises money movements on the fresh database that TestDatabase prepares: income distributed
 * into purses, spending, transfers between currencies, balance lines and this month's journal
 * totals. Each test builds purses and articles through the business classes. It then reads the
 * results back through DataSources or straight from FinanceDB.
 */
using System;
using System.Linq;
using dbcontext;
using dbcontext.Local.FS;
using Generic;
using Generic.Business;
using Generic.Money;
using Generic.Settings;
using Xunit;

namespace Tests
{
    public class MoneyTests : TestDatabase
    {
        [Fact]
        public void MoneyArrivedFillsPursesAndMergesTheDaysJournal()
        {
            var purse = AddPurse(Rub, 10m);
            var salary = new Income { Name = "Salary" };
            Incomes.Add(salary);

            // As MainWindow's "Money arrived": distribute, then journal in the default currency.
            foreach (var amount in new[] { 100m, 50m })
            {
                var distribution = new MoneyDestribution();
                distribution.Distributions.Add(new PurseMoney { Purse = purse, Money = new Money { Currency = Rub, Value = amount } });
                FinanceManager.Distribute(distribution);
                AddJournal(salary.ID, Guid.Empty, distribution.Amount, FSystem.GetDefaultCurrency(), DateTime.Now);
            }
            // Yesterday's entry stays a row of its own, while today's two entries of 100 and 50
            // end up as one row of 150.
            AddJournal(salary.ID, Guid.Empty, 7m, Rub, DateTime.Now.AddDays(-1));

            // The purse starts at 10 and receives 100 and 50, giving 160.
            Assert.Equal(160m, ValueOf(purse));
            using (var db = new FinanceDB())
                Assert.Equal(new[] { 7m, 150m }, db.Journal.OrderBy(i => i.Amount).Select(i => i.Amount).ToArray());
        }

        [Fact]
        public void MoneyOutgoingLeavesThePurse()
        {
            var purse = AddPurse(Eur, 40m);
            var food = new Cost { Name = "Food" };
            Costs.Add(food);

            // Spend takes 15 from the 40 in the purse; the journal row records it against the Food
            // cost, in the purse's own currency.
            Purses.Spend(purse, 15m);
            AddJournal(Guid.Empty, food.ID, 15m, FSystem.GetCurrencyByID(purse.CurrencyID), DateTime.Now);

            Assert.Equal(25m, ValueOf(purse));
            using (var db = new FinanceDB())
                Assert.Equal(food.ID, db.Journal.First().DestinationID);
        }

        [Fact]
        public void TransferConvertsBetweenCurrencies()
        {
            var rubPurse = AddPurse(Rub, 100m);
            var eurPurse = AddPurse(Eur, 1m);

            // Rub, as the default currency, has rate 1 and Eur has 0.5, so 60 RUB becomes 60 / 1 *
            // 0.5 = 30 EUR. The Euro purse goes from 1 to 31.
            Assert.True(Purses.Transfer(rubPurse, eurPurse, 60m));

            Assert.Equal(40m, ValueOf(rubPurse));
            Assert.Equal(31m, ValueOf(eurPurse));
            // A purse that is gone stops the transfer before any value changes.
            Assert.Throws<InvalidOperationException>(() => Purses.Transfer(rubPurse, new Purse { ID = Guid.NewGuid() }, 10m));
            Assert.Equal(40m, ValueOf(rubPurse));
        }

        [Fact]
        public void BalanceIsPerCurrencyOrConverted()
        {
            AddPurse(Rub, 100m);
            AddPurse(Rub, 20m);
            AddPurse(Eur, 50m);
            try
            {
                // Unconverted, there is one line per currency, printed with that currency's
                // Format: 100 + 20 = 120 RUB and 50 EUR.
                SettingsManager.SetOption("ConvertBalance", "False");
                Assert.Equal(new[] { "120р", "50 €" }, FinanceManager.Amount.ToArray());

                SettingsManager.SetOption("ConvertBalance", "True");
                // Converted, 50 EUR becomes 50 / 0.5 * 1 = 100 RUB, added to 120 to give one
                // default-currency line of 220.
                Assert.Equal(new[] { "220р" }, FinanceManager.Amount.ToArray());

                // A purse whose currency is gone is left out of the per-currency lines.
                SettingsManager.SetOption("ConvertBalance", "False");
                Currencies.Delete(Eur.ID);
                // FSystem keeps its own currency list, so it is reloaded for the deletion to show.
                FSystem.UpdateCurrencies();
                Assert.Equal(new[] { "120р" }, FinanceManager.Amount.ToArray());
            }
            finally
            {
                // Reloads settings so the ConvertBalance values set here, never saved, do not
                // carry into other tests.
                SettingsManager.Refresh();
            }
        }

        [Fact]
        public void JournalTotalsCountThisMonthsIncomeAndSpending()
        {
            var salary = new Income { Name = "Salary" };
            Incomes.Add(salary);
            var food = new Cost { Name = "Food" };
            Costs.Add(food);
            // Noon on the 1st of the current month, a date inside this month.
            var start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 12, 0, 0);

            AddJournal(salary.ID, Guid.Empty, 100m, Rub, start);
            AddJournal(salary.ID, Guid.Empty, 20m, Eur, start);
            AddJournal(salary.ID, Guid.Empty, 1000m, Rub, start.AddMonths(-1));
            AddJournal(Guid.Empty, food.ID, 30m, Rub, start);
            // A row with both a source and a destination counts as neither income nor spending.
            AddJournal(salary.ID, food.ID, 500m, Rub, start);

            // Income is 100 RUB plus 20 EUR converted as 20 / 0.5 = 40, giving 140. Last month's
            // 1000 is left out.
            Assert.Equal("140р", Journals.Income());
            Assert.Equal("30р", Journals.Outcome());

            // With the journal empty, the total still prints in the default currency's format.
            Journals.Clear();
            Assert.Equal("0р", Journals.Income());
        }
    }
}
