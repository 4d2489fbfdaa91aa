/*
 * Empties a finance database through an Entity Framework object context. ClearDB opens one
 * FinanceDB context and passes it to nine helpers, each of which loads every row of one entity set
 * and marks it deleted. A single SaveChanges then commits them, since the helpers change nothing
 * in the store by themselves.
 */
using System.Data.EntityClient;
using System.Linq;
using System.Resources;

namespace dbcontext.Sources
{
    public static class DBHelper
    {
        /// <summary>
        /// The using block disposes the context and its tracked entities even if the save throws.
        /// </summary>
        public static void ClearDB()
        {
            using (FinanceDB model = new FinanceDB())
            {
                ClearCurrency(model);
                ClearCost(model);
                ClearDebt(model);
                ClearFolder(model);
                ClearIncome(model);
                ClearJournal(model);
                ClearLoan(model);
                ClearPersons(model);
                ClearPurse(model);
                // Sends every delete flagged by the helpers above; without it the context would be
                // disposed and no rows removed.
                model.SaveChanges();
            }
        }

        private static void ClearCurrency(FinanceDB model)
        {
            // Enumerating the query fetches all rows into the context, and DeleteObject only flags
            // each one; an empty table flags nothing.
            var currencies = from i in model.Currency select i;
            foreach (var i in currencies)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearPersons(FinanceDB model)
        {
            var persons = from i in model.Person select i;
            foreach (var i in persons)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearJournal(FinanceDB model)
        {
            var objs = from i in model.Journal select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearPurse(FinanceDB model)
        {
            var objs = from i in model.Purse select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearFolder(FinanceDB model)
        {
            var objs = from i in model.Folder select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearLoan(FinanceDB model)
        {
            var objs = from i in model.Loan select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearDebt(FinanceDB model)
        {
            var objs = from i in model.Debt select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearCost(FinanceDB model)
        {
            var objs = from i in model.Cost select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }

        private static void ClearIncome(FinanceDB model)
        {
            // Like the other helpers, this loads every income row and leaves its removal to the
            // SaveChanges in ClearDB.
            var objs = from i in model.Income select i;
            foreach (var i in objs)
            {
                model.DeleteObject(i);
            }
        }
    }
}
