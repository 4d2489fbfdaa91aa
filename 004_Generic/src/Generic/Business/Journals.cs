/*
 * Static helpers that read and write the journal of money movements. Add stores an entry, first
 * folding in any entries from the same day with the same source, destination and currency. Income
 * and Outcome total this month's entries, convert each to the main currency and return a display
 * string. Clear deletes every entry. Each method opens its own FinanceDB context, commits with one
 * SaveChanges and disposes the context, so no state is shared between calls.
 */
using System;
using System.Linq;
using dbcontext;
using dbcontext.Local.FS;
using Generic.Helpers;
using Localization;
using System.Windows;

namespace Generic.Business
{
    public static class Journals
    {
        /// <summary>
        /// Добавляет операцию в журнал и завершает её
        /// </summary>
        /// <param name="obj"> Операция </param>
        public static void Add(Journal obj)
        {
            using (FinanceDB db = new FinanceDB())
            {
                // Проверяем существование операций за такой день
                var objs = from i in db.Journal where i.Date.Year == obj.Date.Year && i.Date.Month == obj.Date.Month && i.Date.Day == obj.Date.Day && i.SourceID == obj.SourceID && i.DestinationID == obj.DestinationID && i.CurrencyID == obj.CurrencyID select i;

                // Entries with the same calendar day, source, destination and currency are merged
                // into one row. For example, existing 50 and 30 plus a new 20 leave a single row of
                // 100.
                if (objs.Count() > 0)
                {
                    // The total is taken before any row is marked for deletion and before
                    // obj.Amount is overwritten, so the new amount is counted exactly once.
                    decimal amount = objs.Sum(i => i.Amount) + obj.Amount;
                    foreach (Journal j in objs)
                    {
                        // Rows are only marked here; the deletions and the insert below are
                        // committed together by the single SaveChanges.
                        db.DeleteObject(j);
                    }
                    obj.Amount = amount;
                }

                // A new ID is assigned on every call, so any ID the caller set is overwritten and
                // the merged row does not reuse a deleted row's ID.
                obj.ID = Guid.NewGuid();
                db.AddToJournal(obj);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Возвращает доход
        /// </summary>
        /// <returns> Строка </returns>
        static public string Income()
        {
            decimal summa = 0.0m;

            dbcontext.Currency mainCurrency = FSystem.GetMainCurrency();

            using (FinanceDB db = new FinanceDB())
            {
                // An empty DestinationID marks an entry as income. Only entries whose calendar
                // month and year match the local clock's are counted, and the ordering has no
                // effect on the sum.
                var journals = from i in db.Journal where i.Date.Month == DateTime.Now.Month && i.Date.Year == DateTime.Now.Year && i.DestinationID == Guid.Empty orderby i.Date descending select i;
                foreach (Journal j in journals)
                {
                    dbcontext.Currency currency = FSystem.GetCurrencyByID(j.CurrencyID);
                    // When the looked-up currency is not the main currency object, the amount is
                    // converted into the main currency before it is added.
                    if (currency != mainCurrency)
                    {
                        summa += Generic.Helpers.CurrencyHelper.ConvertMoney(j.Amount, currency, mainCurrency);
                    }
                    else
                    {
                        summa += j.Amount;
                    }                   
                }
            }

            // With no matching entries the result is zero, formatted in the main currency.
            string res = Generic.Helpers.GenericHelper.GetPrintFormat(summa, mainCurrency);
            return res;
        }

        /// <summary>
        /// Возвращает расход
        /// </summary>
        /// <returns> Строка </returns>
        static public string Outcome()
        {
            decimal summa = 0.0m;

            dbcontext.Currency mainCurrency = FSystem.GetMainCurrency();

            using (FinanceDB db = new FinanceDB())
            {
                // An empty SourceID marks an entry as an expense; the month filter and the
                // conversion match Income.
                var journals = from i in db.Journal where i.Date.Month == DateTime.Now.Month && i.Date.Year == DateTime.Now.Year && i.SourceID == Guid.Empty orderby i.Date descending select i;
                foreach (Journal j in journals)
                {
                    dbcontext.Currency currency = FSystem.GetCurrencyByID(j.CurrencyID);
                    if (currency != mainCurrency)
                    {
                        summa += Generic.Helpers.CurrencyHelper.ConvertMoney(j.Amount, currency, mainCurrency);
                    }
                    else
                    {
                        summa += j.Amount;
                    }
                }
            }

            string res = Generic.Helpers.GenericHelper.GetPrintFormat(summa, mainCurrency);
            return res;
        }
        /// <summary>
        /// Очищает журнал
        /// </summary>
        static public void Clear()
        {
            using (FinanceDB db = new FinanceDB())
            {
                var journals = from i in db.Journal select i;

                // On an empty journal nothing is marked and SaveChanges is skipped; otherwise
                // every row is deleted in one commit.
                if (journals.Count() > 0)
                {
                    foreach (Journal j in journals)
                    {
                        db.DeleteObject(j);
                    }
                    db.SaveChanges();
                }
            }
        }
    }
}
