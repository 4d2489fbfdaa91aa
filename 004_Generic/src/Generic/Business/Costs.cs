/*
 * Adds and deletes Cost records. Each call opens its own FinanceDB context, saves inside it and
 * disposes it, so no state is kept between calls.
 */
using dbcontext;
using System.Linq;
using System;
namespace Generic.Business
{
    
    public static class Costs
    {

        public static void Add(Cost obj)
        {
            using (FinanceDB dbHelper = new FinanceDB())
            {
                // Any ID already on obj is overwritten, so every added Cost gets a fresh key.
                obj.ID = Guid.NewGuid();
                dbHelper.AddToCost(obj);
                dbHelper.SaveChanges();
            }
        }

        public static void Delete(Guid id)
        {
            using (FinanceDB dbHelper = new FinanceDB())
            {
                var db = dbHelper.Cost.Where(i => i.ID == id);
                // An unknown id leaves the database untouched and raises no error.
                if (db.Count() > 0)
                {
                    dbHelper.DeleteObject(db.First());
                    dbHelper.SaveChanges();
                }
            }
        }

    }
}
