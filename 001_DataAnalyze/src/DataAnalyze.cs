/*
 * Builds per-article income and cost totals from the finance database's journal entries, expressed
 * in the default currency. Each read of Income or Cost opens its own FinanceDB context and walks
 * every article of that kind. For each article it sums the journals linked to it whose other side
 * is Guid.Empty, converting amounts held in another currency. The result is a ResultCollection of
 * ResultItem name/value pairs.
 */
using System.Collections.Generic;
using System.Data.Sql;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Runtime.InteropServices;
using System;
using System.Linq;
using Generic.Helpers;
using dbcontext;
using Generic;

namespace DataAnalyze
{
    public class ResultItem
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private decimal value;

        public decimal Value
        {
            get { return value; }
            set { this.value = value; }
        }
        
    }

    public class DataAnalyze
    {

        /// <summary>
        /// Nothing is cached, so every read of this property repeats the whole database query and
        /// calculation.
        /// </summary>
        public ResultCollection Income
        {
            get
            {
                return CalculateIncome();
            }
        }

        private ResultCollection CalculateIncome()
        {
            ResultCollection res = new ResultCollection();

            using (FinanceDB dB = new FinanceDB())
            {
                // This query is deferred and only runs once it is narrowed per article below. An
                // income journal here has the income article as its source and an empty
                // destination.
                var freeJournals = (from j in dB.Journal where j.DestinationID == Guid.Empty select j);
                var incomeArticles = from i in dB.Income select i;
                Currency currency = dbcontext.Local.FS.FSystem.GetDefaultCurrency();
                foreach (var article in incomeArticles)
                {
                    // Enumerating this query in the loop and calling Count() further down each
                    // send a separate query to the database.
                    var journals = from j in freeJournals where j.SourceID == article.ID select j;
                    decimal total = 0.0m;

                    foreach (Journal j in journals)
                    {
                        // Only amounts whose currency differs from the default go through
                        // ConvertMoney, which looks up the journal's currency first. Amounts
                        // already in the default currency are added unchanged.
                        if (j.CurrencyID != currency.ID)
                        {
                            Currency journalCurrency = dbcontext.Local.FS.FSystem.GetCurrencyByID(j.CurrencyID);
                            total += Generic.Helpers.CurrencyHelper.ConvertMoney(j.Amount, journalCurrency, currency);
                        }
                        else
                        {
                            total += j.Amount;
                        }
                    }

                    // Any article with at least one matching journal is listed, even when its
                    // total is zero or negative.
                    if (journals.Count() > 0)
                    {
                        ResultItem resultitem = new ResultItem() { Name = article.Name, Value = total };
                        res.Add(resultitem);
                    }
                }
            }
            return res;
        }

        public ResultCollection Cost
        {
            get
            {
                return CalculateCost();
            }
        }

        private ResultCollection CalculateCost()
        {
            ResultCollection res = new ResultCollection();

            using (FinanceDB dB = new FinanceDB())
            {
                // This mirrors the income case with the sides swapped. A cost journal has an empty
                // source and names the cost article as its destination.
                var freeJournals = (from j in dB.Journal where j.SourceID == Guid.Empty select j);
                var incomeArticles = from i in dB.Cost select i;
                Currency currency = dbcontext.Local.FS.FSystem.GetDefaultCurrency();
                foreach (var article in incomeArticles)
                {
                    var journals = from j in freeJournals where j.DestinationID == article.ID select j;
                    decimal total = 0.0m;

                    foreach (Journal j in journals)
                    {
                        if (j.CurrencyID != currency.ID)
                        {
                            Currency journalCurrency = dbcontext.Local.FS.FSystem.GetCurrencyByID(j.CurrencyID);
                            total += Generic.Helpers.CurrencyHelper.ConvertMoney(j.Amount, journalCurrency, currency);
                        }
                        else
                        {
                            total += j.Amount;
                        }
                    }

                    // Unlike income, an article is listed only when its converted total is
                    // positive, so zero and negative totals are dropped.
                    if (total > 0)
                    {
                        ResultItem resultitem = new ResultItem() { Name = article.Name, Value = total };
                        res.Add(resultitem);
                    }
                }
            }
            return res;
        }
    }

    public class ResultCollection : List<ResultItem>
    {
    }
}
