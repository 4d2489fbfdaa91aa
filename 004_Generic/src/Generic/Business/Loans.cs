/*
 * Helpers for loans. Add gives a loan a new ID and stores it. Clear deletes the stored loan with
 * the same ID. Importance ranks a loan by the time left before Expiration. Amount gives the
 * principal plus its percentage.
 */
using System;
using System.Linq;
using dbcontext;
using Generic.Helpers;

namespace Generic.Business
{
    static public class Loans
    {
        static public void Add(Loan loan)
        {
            using (FinanceDB db = new FinanceDB())
            {
                loan.ID = Guid.NewGuid();
                db.AddToLoan(loan);
                db.SaveChanges();

            }
        }
        static public void Clear(Loan loan)
        {
            using(FinanceDB db = new FinanceDB())
            {
                var loans = from i in db.Loan where i.ID == loan.ID select i;

                // If no stored loan has that ID, nothing is deleted and nothing is saved.
                if (loans.Count() > 0)
                {
                    db.DeleteObject(loans.First());
                    db.SaveChanges();
                }
            }
        }
        static public int Importance(Loan loan)
        {
            
            // Due now or overdue gives 0 and up to two days left gives 1, including 12 hours left.
            // Any other remainder gives 2.
            TimeSpan ts = loan.Expiration - DateTime.Now;

            // Проверяем приоритет
            // До двух дней
            if ((ts <= TimeSpan.FromDays(2)) && (ts > TimeSpan.FromDays(0)))
            {
                return 1; // Важное
            }
            else if (ts <= TimeSpan.FromDays(0))
            {
                return 0; // Критическое
            }

            return 2;
        }
        static public decimal Amount(Loan loan)
        {
            // The percentage is applied once, whatever the term: 1000 at 5 percents gives 1000 +
            // 1000 * 5 / 100 = 1050.
            return loan.Amount + (loan.Amount * loan.Percents / 100.0m);
        }

    }
}
