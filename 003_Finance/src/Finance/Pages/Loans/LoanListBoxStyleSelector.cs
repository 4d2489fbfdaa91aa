/*
 * Chooses the red, yellow or green loan style from whole days until Expiration; RedDays is tested
 * first, so a loan within both thresholds gets red.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Generic.Settings;
using dbcontext;

namespace Finance.Pages.LoanStyles
{
	public class LoanListBoxStyleSelector : StyleSelector
	{
		public override Style SelectStyle(object item, DependencyObject container)
		{
			Loan pData = (Loan)item;
			
			// Round-tripping through the short date string strips the time, e.g. expiring 23:00 in
			// three days while now is 08:00 gives a span of 3 days.
			DateTime dateA = DateTime.Parse(pData.Expiration.ToShortDateString());
			DateTime dateB = DateTime.Parse(DateTime.Now.ToShortDateString());
			TimeSpan difference = dateA - dateB;
			
			if (difference <= TimeSpan.FromDays(SettingsManager.RedDays))
			{
				return (Style)Application.Current.FindResource("listBoxLoanStyleRED");
			}
			
			if (difference <= TimeSpan.FromDays(SettingsManager.YellowDays))
			{
				return (Style)Application.Current.FindResource("listBoxLoanStyleYELLOW");
			}
			
			return (Style)Application.Current.FindResource("listBoxLoanStyleGREEN");
		}
	}
}
