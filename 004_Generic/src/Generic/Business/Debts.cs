/*
 * Stores and settles money borrowed from others. Each method opens its own FinanceDB, so calls
 * share no state and every save is separate. Add and Clear insert and remove the record, and
 * ProcessDebt credits the purse with the principal. Amount adds interest, and Importance ranks how
 * soon the debt falls due.
 */
using System;
using System.Linq;
using dbcontext;

namespace Generic.Business
{
    static public class Debts
    {
        static public void Add(Debt debt)
        {
            using (FinanceDB db = new FinanceDB())
            {
                // Any ID the caller set is replaced, and the caller's object keeps the new one.
                // That is what lets a later Clear on the same object find the row.
                debt.ID = Guid.NewGuid();
                db.AddToDebt(debt);
                db.SaveChanges();
            }
        }
        static public void Clear(Debt debt)
        {
            using (FinanceDB db = new FinanceDB())
            {
                var debts = from i in db.Debt where i.ID == debt.ID select i;

                // A debt with no stored row is ignored without an error.
                if (debts.Count() > 0)
                {
                    db.DeleteObject(debts.First());
                    db.SaveChanges();
                }
            }
        }
        static public int Importance(Debt debt)
        {
            // Same scale as Loans.Importance: 0 is due or overdue, 1 is up to two days left.
            TimeSpan ts = debt.Expiration - DateTime.Now;

            if ((ts <= TimeSpan.FromDays(2)) && (ts > TimeSpan.FromDays(0)))
            {
                return 1;
            }
            else if (ts <= TimeSpan.FromDays(0))
            {
                return 0;
            }

            // Example: five days left gives ts of 5 days, which matches neither branch, so the
            // result is 2.
            return 2;
        }
        static public decimal Amount(Debt debt)
        {
            // Simple interest: Amount 200 at Percents 5 gives 200 + 200 * 5 / 100 = 210.
            return debt.Amount + (debt.Amount * debt.Percents / 100.0m);
        }
        /// <summary>
        /// Borrowed money arrives in the purse, in the purse's own units; the twin of
        /// Purses.ProcessLoan.
        /// </summary>
        static public void ProcessDebt(Debt debt, Purse p)
        {
            using (FinanceDB db = new FinanceDB())
            {
                var selectedPurse = from i in db.Purse where i.ID == p.ID select i;

                if (selectedPurse.Count() > 0)
                {
                    // Only the principal is credited, not Amount with interest. A purse ID not in
                    // the database changes nothing.
                    selectedPurse.First().Value += debt.Amount;
                    db.SaveChanges();
                }
            }
        }
    }
}
