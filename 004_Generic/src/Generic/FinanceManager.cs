/*
 * Links tree actions to the Business classes and summarises balances. Amount lazily yields
 * formatted balance strings. It yields nothing when there is no main currency. When the
 * "ConvertBalance" option is "True", it yields one total in the main currency, and otherwise one
 * string per currency. AddItem and RemoveItem dispatch on the item's type. Distribute pushes each
 * share of a distribution into its purse.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;

using Generic.Money;
using Generic.Settings;
using Generic.Helpers;

namespace Generic
{
	public class FinanceManager
	{
		/// <summary>
		/// As an iterator, it opens the database only when enumerated, and it queries again on each
		/// enumeration.
		/// </summary>
		public static IEnumerable<String> Amount
		{
			get
			{
				decimal amount = 0.0M;
				Currency mainCurrency = FSystem.GetMainCurrency();
				String convertPos = SettingsManager.GetOption("ConvertBalance");

#region MainCurrency not NULL
				if (mainCurrency != null)
				{
					using (FinanceDB dbContext = new FinanceDB())
					{
						var purses = dbContext.Purse.Select(p => p);

#region Convert Balances
						// An exact, case-sensitive match. Any other value, null included, takes
						// the per-currency path.
						if (convertPos == "True")
						{
							foreach (Purse purse in purses)
							{
								var purseCur = FSystem.GetCurrencyByID(purse.CurrencyID);

								// A purse whose currency cannot be found adds nothing to the
								// total.
								if (purseCur != null)
								{
									if (purseCur != mainCurrency)
									{
										amount += CurrencyHelper.ConvertMoney(purse.Value, purseCur, mainCurrency);
									}
									else
									{
										amount += purse.Value;
									}
								}
							}

							yield return GenericHelper.GetPrintFormat(amount, mainCurrency);

							yield break;
						}
#endregion

#region amount by currencies
						Dictionary<Currency, decimal> by_currency = new Dictionary<Currency, decimal>();

						foreach (Purse purse in purses)
						{
							var purseCur = FSystem.GetCurrencyByID(purse.CurrencyID);

							// As in the converted path, wallets whose currency cannot be found are
							// left out.
							if (purseCur == null) continue;
							if (!by_currency.ContainsKey(purseCur))
							{
								by_currency.Add(purseCur, purse.Value);
							}
							else
							{
								by_currency[purseCur] += purse.Value;
							}
						}

						foreach (var kp in by_currency)
						{
							yield return GenericHelper.GetPrintFormat(kp.Value, kp.Key);
						} 
#endregion
					}

					yield break;
				}
#endregion				
			}
		}

		public static void AddItem(FsItem item)
		{
			switch (item.Type)
			{
				case FsItemTypes.Folder:
					{
						Business.Folders.Add(new dbcontext.Folder
						{
							Name = item.Name,
							ParentID = ((dbcontext.Folder)(item.Tag)).ID
						});
					}
					break;
				case FsItemTypes.Purse:
					{
						Business.Purses.Add(new Purse
						{
							Name = item.Name,
							FolderID = item.ID,
							Value = 0.00M
						});
					}
					break;
			}
		}
		public static void RemoveItem(FsItem item)
		{
			switch (item.Type)
			{
				case FsItemTypes.Folder:
					Business.Folders.Remove(item);
					break;
				case FsItemTypes.Purse:
					Business.Purses.Remove(item);
					break;
			}
		}

		private static bool DistributeItem(PurseMoney pm)
		{
			Business.Purses.Push(pm.Purse, pm.Money.Value);

			return true;
		}

		/// <summary>
		/// Shares are pushed one by one, each in its own call. The method returns true no matter
		/// what happens.
		/// </summary>
		public static bool Distribute(MoneyDestribution distr)
		{
			foreach (PurseMoney pm in distr.Distributions)
			{
				DistributeItem(pm);
			}

			return true;
		}		
	}
}
