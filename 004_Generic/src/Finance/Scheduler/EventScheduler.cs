/*
 * Gathers the reminder events shown to the user from four lazy sources: loans, debts, a Sunday
 * end-of-week notice and stored notifications. Each property getter calls its iterator method
 * again, so nothing is cached. The data sources are queried only when a sequence is enumerated,
 * and again on every enumeration. Loan and debt records become events by looking up the person and
 * currency through FSystem and formatting the amount with GenericHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MathParser.Engine;
using MathParser.Collections;

using Generic.Business;
using Generic.Helpers;

using dbcontext;
using dbcontext.Sources;
using dbcontext.Local.FS;

using Localization;

namespace Finance.Scheduler
{
    /// <summary>
    /// Controls events going on
    /// </summary>
    public class EventScheduler
    {
        public IEnumerable<Event> Events 
        { 
            get
            {
                // Concatenation fixes the order: loan events, then debt events, then the Sunday
                // notice, then notifications.
                var events = LoanEvents.Concat(DebtEvents).Concat(EndWeekEvents).Concat(RetrieveNotifyEvents());
                return events; 
            } 
        }
        public IEnumerable<Event> LoanEvents { get { return RetrieveLoanEvents(); } }
        public IEnumerable<Event> DebtEvents { get { return RetrieveDebtsEvents(); } }
        public IEnumerable<Event> EndWeekEvents { get { return RetrieveEndWeekEvents(); } }

        /// <summary>
        /// Retrieve Notification-events
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Event> RetrieveNotifyEvents()
        {
            return Notifies.Get();
        }

        /// <summary>
        /// Retrieve endweek events.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Event> RetrieveEndWeekEvents()
        {
            // Uses the local clock. On Sundays one event of importance 2 is yielded; on other days
            // the sequence is empty.
            if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
            {
                var ev = new Event();
                ev.Importance = 2;
                ev.Message = Localization.LocalizationManager.Str("END_WEEKEND_TEXT");
                yield return (ev);
            }
        }

        /// <summary>
        /// Retrieve Loan - events
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Event> RetrieveLoanEvents()
        {
            foreach (var item in DataSources.LoansLastDay(1))
            {
                var person = FSystem.GetPersonByID(item.PersonID);
                var currency = FSystem.GetCurrencyByID(item.CurrencyID);
                var amount = Loans.Amount(item);
                var amountformat = GenericHelper.GetPrintFormat(amount, currency);

                // Loan messages put the person's full name first, then the localized text, then
                // the formatted amount.
                var message = string.Format("{0} " + (string)LocalizationManager.Str("MUST_R_DEBT") + " {1}", Persons.Fullname(person), amountformat);

                yield return new Event()
                {
                    Importance = Loans.Importance(item),
                    Message = message
                };
            }
        }

        /// <summary>
        /// Retrieve Debt - events.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Event> RetrieveDebtsEvents()
        {
            foreach (var item in DataSources.DebtsLastDay(1))
            {
                var person = FSystem.GetPersonByID(item.PersonID);
                var currency = FSystem.GetCurrencyByID(item.CurrencyID);

                var amount = Debts.Amount(item);
                var amountformat = GenericHelper.GetPrintFormat(amount, currency);

                // Debt messages put the localized text first, then the name, then the amount, with
                // two spaces before the amount.
                var message = string.Format("{0} {1}  {2}", Localization.LocalizationManager.Str("YOU_MUST_R_TEXT"), Persons.Fullname(person), amountformat);

                yield return new Event()
                {
                    Importance = Debts.Importance(item),
                    Message = message
                };
            }
        }
    }
}
