using System.Collections.Generic;
using Generic;
using dbcontext.Sources;
using Localization;
using Generic.Helpers;
using Generic.Business;
using dbcontext.Local.FS;
using dbcontext;
using System.Collections;
using System.Linq;

namespace Finance.Scheduler
{
    /// <summary>
    /// Класс реализующий механизм событий
    /// </summary>
    public class EventScheduler
    {
        /// <summary>
        /// Перечень доступных событий
        /// </summary>
        public IEnumerable<Event> Events
        {
            get
            {
                // Loans come before debts; each enumeration queries the data sources again.
                var result = this.LoanEvents.Concat(this.DebtEvents);
                return result;
            }
        }

        /// <summary>
        /// Перечень записей о событиях по взятым в долг средствам
        /// </summary>
        public IEnumerable<Event> LoanEvents
        {
            get
            {
                var result = this.RetrieveLoanEvents();
                return result;
            }
        }

        /// <summary>
        /// Перечень записей о событиях по выдачам средств в долг
        /// </summary>
        public IEnumerable<Event> DebtEvents
        {
            get
            {
                var result = this.RetrieveDebtsEvents();
                return result;
            }
        }

        /// <summary>
        /// Получение списка записей о событиях по взятым в долг средствам
        /// </summary>        
        private IEnumerable<Event> RetrieveLoanEvents()
        {
            // The argument 1 is passed as given to LoansLastDay; lazy enumeration means the query
            // runs only when Events is enumerated.
            foreach (var item in DataSources.LoansLastDay(1))
            {
                var p = dbcontext.Local.FS.FSystem.GetPersonByID(item.PersonID);
                var c = dbcontext.Local.FS.FSystem.GetCurrencyByID(item.CurrencyID);
                var i = Loans.Amount(item);
                var format = GenericHelper.GetPrintFormat(i, c);
                // The person's name goes before the localized text and the formatted amount after
                // it.
                var msg = string.Format("{0} " + LocalizationManager.Str("MUST_R_DEBT") + " {1}", Persons.Fullname(p), format);

                yield return new Event() { Importance = Loans.Importance(item), Message = msg };
            }
        }

        /// <summary>
        /// Получение списка записей о событиях по выдачам средств в долг
        /// </summary>        
        private IEnumerable<Event> RetrieveDebtsEvents()
        {
            foreach (var item in DataSources.DebtsLastDay(1))
            {
                var p = dbcontext.Local.FS.FSystem.GetPersonByID(item.PersonID);
                var c = dbcontext.Local.FS.FSystem.GetCurrencyByID(item.CurrencyID);
                var i = Debts.Amount(item);
                var format = GenericHelper.GetPrintFormat(i, c);
                // Here the localized text comes first, then the person and the amount, separated
                // by two spaces.
                var msg = string.Format("{0} {1}  {2}", LocalizationManager.Str("YOU_MUST_R_TEXT"), Persons.Fullname(p), format);

                yield return new Event() { Importance = Debts.Importance(item), Message = msg };
            }
        }
    }
}
