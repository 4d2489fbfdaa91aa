/*
 * Base class for database tests. xUnit makes a new instance for each test, so the constructor runs
 * before every one of them. It wipes the data, history and notifications, adds the two currencies
 * and a root folder, and refreshes FSystem's caches. The helpers add purses under that root, read
 * a purse's stored value and write journal rows.
 */
using System;
using System.Linq;
using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;
using Generic.Business;

namespace Tests
{
    /// <summary>
    /// Each database test starts from an empty database holding a root folder and two currencies:
    /// RUB (the default, rate 1) and EUR (0.5 EUR to 1 RUB).
    /// </summary>
    public abstract class TestDatabase
    {
        /// <summary>
        /// The rate given here is replaced: as the first currency added, Rub becomes the default
        /// with rate 1, as CurrencyTests checks.
        /// </summary>
        protected readonly Currency Rub = new Currency { Name = "Rouble", Display = "р", Format = "#{VALUE}{SIGN}#", Rate = 5m };
        protected readonly Currency Eur = new Currency { Name = "Euro", Display = "€", Format = "#{VALUE} {SIGN}#", Rate = 0.5m };
        protected readonly Folder Root = new Folder { Name = "Root", ParentID = Guid.Empty };

        protected TestDatabase()
        {
            DBHelper.ClearDB();
            using (var db = new FinanceDB())
            {
                // History and Notify rows are removed here too, so tests that read history see
                // only their own entries.
                foreach (var i in db.History) db.DeleteObject(i);
                foreach (var i in db.Notify) db.DeleteObject(i);
                db.SaveChanges();
            }
            Currencies.Add(Rub);
            Currencies.Add(Eur);
            Folders.Add(Root);
            // FSystem caches currencies and persons, so both are reloaded after the adds for
            // lookups such as GetDefaultCurrency to work.
            FSystem.UpdateCurrencies();
            FSystem.RefreshPersons();
        }

        protected Purse AddPurse(Currency currency, decimal value)
        {
            var purse = new Purse { Name = currency.Name + " purse", FolderID = Root.ID, CurrencyID = currency.ID, Value = value };
            Purses.Add(purse);
            return purse;
        }

        protected static decimal ValueOf(Purse purse)
        {
            // Looks the purse up by ID in DataSources, so the value comes from there and not from
            // the test's own object.
            return DataSources.Purses.First(i => i.ID == purse.ID).Value;
        }

        protected static Journal AddJournal(Guid source, Guid destination, decimal amount, Currency currency, DateTime date)
        {
            var journal = new Journal { SourceID = source, DestinationID = destination, Amount = amount, CurrencyID = currency.ID, Date = date, Note = "" };
            Journals.Add(journal);
            return journal;
        }
    }
}
