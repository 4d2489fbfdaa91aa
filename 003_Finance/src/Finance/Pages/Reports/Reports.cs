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
    /// <summary>
    /// Builds report lines with averages of income and spending per week, month and year, all
    /// printed in the default currency.
    /// </summary>
    public static class Reports
    {
        #region Properties

        public static IEnumerable<String> AllReports
        {
            get
            {
                // The currency is fetched once so all six lines are formatted with the same
                // currency.
                var cur = Local.FS.FSystem.GetDefaultCurrency();
                // Order is fixed: three income lines for week, month and year, then three spending
                // lines in the same order.
                var list = new List<String>
                {
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_INCOME_TEXT"),LocalizationManager.Str("WEEK_TEXT"),GenericHelper.GetPrintFormat(IPerWeek(), cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_INCOME_TEXT"),LocalizationManager.Str("MONTH_TEXT"),GenericHelper.GetPrintFormat(IPerMonth(),cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_INCOME_TEXT"),LocalizationManager.Str("YEAR_TEXT"),GenericHelper.GetPrintFormat(IPerYear(),cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"),LocalizationManager.Str("WEEK_TEXT"),GenericHelper.GetPrintFormat(СPerWeek(),cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"),LocalizationManager.Str("MONTH_TEXT"),GenericHelper.GetPrintFormat(СPerMonth(), cur)),
                    String.Format("{0} {1}: {2}", LocalizationManager.Str("AVERAGE_OUTCOME_TEXT"),LocalizationManager.Str("YEAR_TEXT"),GenericHelper.GetPrintFormat(СPerYear(),cur))
                };
            
                // Returned as an array, so each read of the property recomputes every average and
                // yields a new snapshot.
                return list.ToArray();
            }
        }

        #endregion

        #region Public methods
        public static Decimal IPerWeek()
        {
            return DataAnalyze.DataAnalyze.GetIncomePerWeek();
        }

        public static Decimal IPerMonth()
        {
            return DataAnalyze.DataAnalyze.GetIncomePerMonth();
        }

        public static Decimal IPerYear()
        {
            return DataAnalyze.DataAnalyze.GetIncomePerYear();
        }

        public static Decimal СPerWeek()
        {
            return DataAnalyze.DataAnalyze.GetCostPerWeek();
        }

        public static Decimal СPerMonth()
        {
            return DataAnalyze.DataAnalyze.GetCostPerMonth();
        }

        public static Decimal СPerYear()
        {
            return DataAnalyze.DataAnalyze.GetCostPerYear();
        }
        #endregion
    }
}
