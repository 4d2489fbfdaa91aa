/*
 * Static data operations on Income records. Each call opens its own FinanceDB context, saves, and
 * disposes of it, so no entity stays attached between calls.
 */
using System;
using System.Linq;
using System.Data.Objects.DataClasses;
using dbcontext;


namespace Generic.Business
{
    public static class Incomes
    {
        static public void Add(Income obj)
        {
            using (FinanceDB db = new FinanceDB())
            {
                // A fresh Guid replaces any ID already set on obj.
                obj.ID = Guid.NewGuid();
                db.AddToIncome(obj);
                db.SaveChanges();
            }
        }

        public static void Delete(Guid id)
        {
            using (dbcontext.FinanceDB db = new dbcontext.FinanceDB())
            {
                var res = from i
                 in db.Income
                         where i.ID == id
                         select i;
                // An id that matches nothing leaves the database unchanged.
                if (res.Count() > 0)
                {
                    db.DeleteObject(res.First());
                    db.SaveChanges();
                }
            }
        }
    }
}
