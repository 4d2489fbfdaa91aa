/*
 * Picks the red, yellow or green debt style from the number of whole days left until Expiration,
 * checking RedDays before YellowDays so that the first threshold met wins.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Generic.Settings;
using dbcontext;

namespace Finance.Pages.Debts
{
	internal class DebtListBoxStyleSelector : StyleSelector
	{
		public override Style SelectStyle(object item, DependencyObject container)
		{
			Debt pData = (Debt)item;
			
			// Formatting and parsing the short date drops the time of day, so 09:00 today to 18:00
			// tomorrow gives exactly one day; a past date gives a negative span.
			DateTime dateA = DateTime.Parse(pData.Expiration.ToShortDateString());
			DateTime dateB = DateTime.Parse(DateTime.Now.ToShortDateString());
			TimeSpan difference = dateA - dateB;
			
			if (difference <= TimeSpan.FromDays(SettingsManager.RedDays))
			{
				return (Style)Application.Current.FindResource("listBoxDebtStyleRED");
			}
			
			if (difference <= TimeSpan.FromDays(SettingsManager.YellowDays))
			{
				return (Style)Application.Current.FindResource("listBoxDebtStyleYELLOW");
			}
			
			return (Style)Application.Current.FindResource("listBoxDebtStyleGREEN");
		}
	}
}
