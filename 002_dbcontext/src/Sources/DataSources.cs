/*
 * Gives read-only, lazily evaluated sequences of each finance table: every getter or method is an
 * iterator that opens its own FinanceDB context only when enumeration starts and yields rows one
 * by one. Enumerating the same property twice opens two separate contexts and queries twice. Debts
 * and loans come back sorted by Expiration, and two methods narrow them to those expiring within a
 * given number of days.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace dbcontext.Sources
{
    public static class DataSources
    {
        public static IEnumerable<Currency> Currencies
        {
            get
            {
                // The context lives exactly as long as the enumeration: it is disposed when the
                // foreach finishes or when the caller disposes the enumerator early, such as after
                // First() or break.
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Currency.Select(i => i)) yield return e;
                }
            }
        }
        public static IEnumerable<Purse> Purses
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Purse.Select(i => i)) yield return e;
                }
            }
        }
        public static IEnumerable<History> Histories
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.History.Select(i => i)) yield return e;
                }
            }
        }
        public static IEnumerable<Person> Persons
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Person.Select(i => i)) yield return e;
                }
            }
        }
        public static IEnumerable<Debt> Debts
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    // Sorted ascending by Expiration, so the earliest-due debts come first; other
                    // tables come back in whatever order the query returns.
                    foreach (var e in dc.Debt.OrderBy(i => i.Expiration)) yield return e;
                }
            }
        }
        public static IEnumerable<Loan> Loans
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Loan.OrderBy(i => i.Expiration)) yield return e;
                }
            }
        }
        public static IEnumerable<Cost> Costs
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Cost.Select(i => i)) yield return e;
                }
            }
        }
        public static IEnumerable<Income> Incomes
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Income.Select(i => i)) yield return e;
                }
            }
        }
        public static IEnumerable<Notify> Notifies
        {
            get
            {
                using (FinanceDB dc = new FinanceDB())
                {
                    foreach (var e in dc.Notify.Select(i => i)) yield return e;
                }
            }
        }
        /// <summary>
        /// Reads every loan and tests it in C#, taking DateTime.Now afresh for each row.
        /// Already-expired loans have a negative span and always pass, so with days = 3 a loan due
        /// in 2 days and one overdue by a month are both returned.
        /// </summary>
        public static IEnumerable<Loan> LoansLastDay(int days)
        {
            using (FinanceDB dc = new FinanceDB())
            {
                foreach (var e in dc.Loan.Select(i => i))
                    if (e.Expiration - DateTime.Now < TimeSpan.FromDays(days))
                        yield return e;
            }
        }
        /// <summary>
        /// Same rule as LoansLastDay, applied to debts; the result is not sorted.
        /// </summary>
        public static IEnumerable<Debt> DebtsLastDay(int days)
        {
            using (FinanceDB dc = new FinanceDB())
            {
                foreach (var e in dc.Debt.Select(i => i))
                    if (e.Expiration - DateTime.Now < TimeSpan.FromDays(days))
                        yield return e;
            }
        }
    }
}
