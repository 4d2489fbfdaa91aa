/*
 * Exercises loans, debts and the main page's event list against the test database. Money moves
 * through purses, amounts grow by simple interest, and clearing removes the records.
 * EventScheduler reports due loans, debts and reminders in order, with their importance.
 */
using System;
using System.Linq;
using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;
using Finance.Scheduler;
using Generic.Business;
using Localization;
using Xunit;

namespace Tests
{
    public class DebtLoanTests : TestDatabase
    {
        private Person AddPerson()
        {
            var person = new Person { Surname = "Petrov", Name = "Petr" };
            Persons.Add(person);
            FSystem.RefreshPersons();
            return person;
        }

        [Fact]
        public void LoansAndDebtsMoveMoneyAndClear()
        {
            var purse = AddPurse(Rub, 1000m);
            var person = AddPerson();

            // As LoanPage and DebtPage do: the purse first, then the record.
            var loan = new Loan { PersonID = person.ID, CurrencyID = Rub.ID, Amount = 300m, Percents = 10m, Expiration = DateTime.Now.AddDays(10) };
            Purses.ProcessLoan(purse, loan);
            Loans.Add(loan);
            var debt = new Debt { PersonID = person.ID, CurrencyID = Rub.ID, Amount = 200m, Percents = 5m, Expiration = DateTime.Now.AddDays(3) };
            Debts.ProcessDebt(debt, purse);
            Debts.Add(debt);

            // 1000 minus the 300 lent plus the 200 borrowed gives 900, since the purse moves only
            // the principal. Interest shows only in Amount: 300 + 10% = 330 and 200 + 5% = 210.
            Assert.Equal(900m, ValueOf(purse));
            Assert.Equal(330m, Loans.Amount(DataSources.Loans.Single()));
            Assert.Equal(210m, Debts.Amount(DataSources.Debts.Single()));

            // Clear finds the rows by the IDs that Add wrote back into loan and debt.
            Loans.Clear(loan);
            Debts.Clear(debt);
            Assert.Empty(DataSources.Loans);
            Assert.Empty(DataSources.Debts);
        }

        [Fact]
        public void MainPageEventsTellDueLoansDebtsAndNotifies()
        {
            var person = AddPerson();
            Loans.Add(new Loan { PersonID = person.ID, CurrencyID = Rub.ID, Amount = 100m, Percents = 0m, Expiration = DateTime.Now.AddHours(20) });
            Debts.Add(new Debt { PersonID = person.ID, CurrencyID = Eur.ID, Amount = 10m, Percents = 0m, Expiration = DateTime.Now.AddHours(-2) });
            Loans.Add(new Loan { PersonID = person.ID, CurrencyID = Rub.ID, Amount = 999m, Percents = 0m, Expiration = DateTime.Now.AddDays(30) });
            Notifies.Add(new Notify { Message = "Pay rent", Date = DateTime.Now.AddDays(1), DeleteDate = DateTime.Now.AddDays(5) });
            Notifies.Add(new Notify { Message = "Far away", Date = DateTime.Now.AddDays(20), DeleteDate = DateTime.Now.AddDays(25) });
            Notifies.Add(new Notify { Message = "Expired", Date = DateTime.Now.AddDays(-3), DeleteDate = DateTime.Now.AddDays(-1) });

            // The end-of-week message is filtered out, so the count covers only the rows added
            // here.
            var events = new EventScheduler().Events.Where(i => i.Message != LocalizationManager.Str("END_WEEKEND_TEXT")).ToList();

            // The three expected events are the loan due in 20 hours, the debt two hours overdue
            // and the reminder due tomorrow. The 30-day loan and the 20-day reminder give no
            // event.
            Assert.Equal(3, events.Count);
            Assert.Equal(string.Format("Petrov Petr {0} 100р", LocalizationManager.Str("MUST_R_DEBT")), events[0].Message);
            // Twenty hours left falls within the two-day window, so the importance is 1; the
            // overdue debt below gets 0.
            Assert.Equal(1, events[0].Importance);
            Assert.Equal(string.Format("{0} Petrov Petr  10 €", LocalizationManager.Str("YOU_MUST_R_TEXT")), events[1].Message);
            Assert.Equal(0, events[1].Importance);
            Assert.Equal("Pay rent", events[2].Message);
            Assert.Equal(0, events[2].Importance);
            // An expired reminder is removed while the events are read.
            Assert.Equal(new[] { "Far away", "Pay rent" }, DataSources.Notifies.Select(i => i.Message).OrderBy(i => i));
        }
    }
}
