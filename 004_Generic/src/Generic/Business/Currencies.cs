/*
 * Currency records are managed here: they are created, deleted, updated, and one of them is kept
 * as the default that the other rates are measured against. Add, Delete, Update and
 * ConvertCurrencyRate each open and dispose their own FinanceDB. GetDefaultCurrency and
 * GetCurrencyByID use a context the caller passes in, so the entities they return stay tracked by
 * that context. ConvertCurrencyRate uses this to change the default flags and all rates, then save
 * them in one SaveChanges call.
 */
using System;
using System.Linq;
using dbcontext;
using System.Data.Objects.DataClasses;

namespace Generic.Business
{
    public static class Currencies
    {
        public static void Add(dbcontext.Currency obj)
        {
            using (FinanceDB model = new FinanceDB())
            {
                // Any ID the caller set is overwritten with a new Guid.
                obj.ID = Guid.NewGuid();
                // The first currency ever stored becomes the default with rate 1. Later currencies
                // keep the IsDefault and Rate values the caller supplied.
                if (model.Currency.Count() == 0)
                {
                    obj.IsDefault = true;
                    obj.Rate = 1.0M;
                }

                model.AddToCurrency(obj);
                model.SaveChanges();
            }
        }

        public static void Delete(Guid id)
        {
            using (FinanceDB model = new FinanceDB())
            {
                IQueryable<Currency> db = model.Currency.Where(i => i.ID == id);
                // A missing ID does nothing and does not throw.
                if (db.Count() > 0)
                {
                    model.DeleteObject(db.First());
                    model.SaveChanges();
                }
            }
        }

        public static void Update(dbcontext.Currency item)
        {
            using (FinanceDB model = new FinanceDB())
            {
                // Five fields are copied onto the stored row. This does not change IsDefault or
                // Rate on any other row.
                IQueryable<dbcontext.Currency> dc = model.Currency.Where(i => i.ID == item.ID);
                if (dc.Count() > 0)
                {
                    dbcontext.Currency obj = dc.First();
                    obj.Name = item.Name;
                    obj.Display = item.Display;
                    obj.IsDefault = item.IsDefault;
                    obj.Format = item.Format;
                    obj.Rate = item.Rate;

                    model.SaveChanges();
                }
            }
        }

        public static Currency GetDefaultCurrency(FinanceDB model)
        {
            IQueryable<Currency> db = model.Currency.Where(i => i.IsDefault);
            // If no row is flagged as default, the first row is promoted and saved immediately.
            // Null comes back only when the table is empty.
            if (db.Count() > 0)
                return db.First();
            else
            {
                db = model.Currency.Select(i => i);
                if (db.Count() > 0)
                {
                    dbcontext.Currency obj = db.First();
                    obj.IsDefault = true;
                    model.SaveChanges();
                    return obj;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an entity tracked by the given context, or null if no row has this ID.
        /// </summary>
        public static Currency GetCurrencyByID(FinanceDB model, Guid id)
        {
            IQueryable<Currency> db = model.Currency.Where(i => i.ID == id);
            if (db.Count() > 0)
                return db.First();

            return null;
        }

     

        public static void ConvertCurrencyRate(Currency newDefault)
        {
            using (FinanceDB model = new FinanceDB())
            {
                // Both lookups use this method's context, so edits to the returned objects are
                // saved by the SaveChanges call below.
                Currency oldDefault = GetDefaultCurrency(model);
                Currency newdefault = GetCurrencyByID(model, newDefault.ID);
                if ((oldDefault != null) && (newdefault != null))
                {
                    if (newdefault.ID != oldDefault.ID)
                    {
                        oldDefault.IsDefault = false;
                        newdefault.IsDefault = true;

                        // The rate is read before the loop, because the loop also overwrites
                        // newdefault.Rate. Example: a new default with rate 2 makes a rate of 4
                        // become 2, the old default's 1 become 0.5, and the new default itself
                        // become 1. A rate of zero throws DivideByZeroException before anything is
                        // saved.
                        decimal rate = newdefault.Rate;
                        IQueryable<Currency> dc = model.Currency.Select(i => i);
                        if (dc.Count() > 0)
                        {
                            foreach (Currency cy in dc)
                            {
                                cy.Rate = cy.Rate / rate;
                            }
                        }

                        model.SaveChanges();

                        // This is reached only after SaveChanges returns without throwing.
                        dbcontext.Local.FS.FSystem.UpdateCurrencies();
                    }
                }
            }
        }

    }
}
