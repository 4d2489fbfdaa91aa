/*
 * Builds the six text lines of the reports page: average income and average cost per week, month
 * and year. The values are read from the local journal and formatted in the default currency. Each
 * of the six public methods returns one of these averages straight from
 * dbcontext.Local.LocalJournal, and AllReports refreshes the journal before calling all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Generic.Helpers;
using dbcontext;
using DataAnalyze;
using Localization;
using Generic.Controls;

namespace Finance.Pages.Reports
{
    public static class Reports
    {
        #region Properties

        /// <summary>
        /// Each read repeats the journal refresh and all six queries; ReportsPage reads it on a
        /// background worker.
        /// </summary>
        public static IEnumerable<String> AllReports
        {
            get
            {
                // The journal snapshot is reloaded first, so the averages take in the records
                // added since the last read.
                dbcontext.Local.LocalJournal.Refresh();
                // Fetched once and used for all six amounts, so every line shows the same
                // currency.
                var cur = dbcontext.Local.FS.FSystem.GetDefaultCurrency();
                // The order is fixed: income for week, month and year, then cost for the same
                // periods. Each line reads as label, period, colon, amount.
                var list = new List<String>
                {
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_INCOME_TEXT"),LocalizationManager.Str("WEEK_TEXT"),GenericHelper.GetPrintFormat(IPerWeek(), cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_INCOME_TEXT"),LocalizationManager.Str("MONTH_TEXT"),GenericHelper.GetPrintFormat(IPerMonth(),cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_INCOME_TEXT"),LocalizationManager.Str("YEAR_TEXT"),GenericHelper.GetPrintFormat(IPerYear(),cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"),LocalizationManager.Str("WEEK_TEXT"),GenericHelper.GetPrintFormat(СPerWeek(),cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"),LocalizationManager.Str("MONTH_TEXT"),GenericHelper.GetPrintFormat(СPerMonth(), cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"),LocalizationManager.Str("YEAR_TEXT"),GenericHelper.GetPrintFormat(СPerYear(),cur))
                };
            
                return list.ToArray();
            }
        }

        #endregion

        #region Public methods
        public static Decimal IPerWeek()
        {
            return dbcontext.Local.LocalJournal.GetIncomePerWeek();
        }

        public static Decimal IPerMonth()
        {
            return dbcontext.Local.LocalJournal.GetIncomePerMonth();
        }

        public static Decimal IPerYear()
        {
            return dbcontext.Local.LocalJournal.GetIncomePerYear();
        }

        /// <summary>
        /// Cost counterparts of the three income methods above, each mapping to the matching
        /// GetCost query of the journal.
        /// </summary>
        public static Decimal СPerWeek()
        {
            return dbcontext.Local.LocalJournal.GetCostPerWeek();
        }

        public static Decimal СPerMonth()
        {
            return dbcontext.Local.LocalJournal.GetCostPerMonth();
        }

        public static Decimal СPerYear()
        {
            return dbcontext.Local.LocalJournal.GetCostPerYear();
        }
        #endregion
    }
}
