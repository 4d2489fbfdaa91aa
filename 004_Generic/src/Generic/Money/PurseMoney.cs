/*
 * Pairs a purse with an amount of money and groups such pairs in an observable collection whose
 * total is computed in the default currency.
 */
using Generic.Helpers;

using dbcontext;


namespace Generic.Money
{
    public class PurseMoney
    {
        Purse p;
        public Purse Purse
        {
            set
            {
                p = value;
            }
            get
            {
                return p;
            }
        }

        Money m;
        public Money Money
        {
            set
            {
                m = value;
            }
            get
            {
                return m;
            }
        }
    }

    public class MoneyDestribution
    {
        readonly PurseMoneyCollection pmCollection = new PurseMoneyCollection();
        public PurseMoneyCollection Distributions
        {
            get
            {
                return pmCollection;
            }
        }
        /// <summary>
        /// Recomputed on each read: entries in another currency are converted to the default one
        /// and the rest are added as they are, so an empty collection gives 0. With 100 in the
        /// default currency and 50 in another, the total is 100 plus ConvertMoney of 50.
        /// </summary>
        public decimal Amount
        {
            get
            {
                Currency curr = dbcontext.Local.FS.FSystem.GetDefaultCurrency();
                decimal result = 0.0M;
                decimal tmp = 0.0M;
                foreach (PurseMoney pm in Distributions)
                {
                    if (pm.Money.Currency != curr)
                    {
                        tmp = CurrencyHelper.ConvertMoney(pm.Money.Value, pm.Money.Currency, curr);

                    }
                    else
                    {
                        tmp = pm.Money.Value;
                    }
                    result += tmp;
                }
                return result;
            }
        }
    }

    /// <summary>
    /// ObservableCollection raises change notifications, so bound lists update when distributions
    /// are added or removed.
    /// </summary>
    public class PurseMoneyCollection : System.Collections.ObjectModel.ObservableCollection<PurseMoney>
    {
    }


}
