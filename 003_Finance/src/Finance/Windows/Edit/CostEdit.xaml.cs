/*
 * Lets the user add and remove costs in a list bound directly to DataSources.Costs. The list is
 * rebound on Loaded and after every add or remove attempt, even when the dialog is cancelled or
 * the call throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Generic.Controls;
using Generic.Dialogs;
using Generic.Helpers;
using dbcontext.Sources;
using Generic.Business;
using dbcontext;
using Localization;

namespace Finance.Windows.Edit
{
	public partial class CostEdit
	{
		public CostEdit()
		{
			InitializeComponent();
		}
		
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			UpdateList();
		}
		
		void UpdateList()
		{
			costList.ItemsSource = DataSources.Costs;
		}
		
		void menu_AddCost_Click(object sender, RoutedEventArgs e)
		{
			CIEditDialog nd = new CIEditDialog(true);
			nd.Owner = Application.Current.MainWindow;
			nd.ShowDialog();
			
			try
			{
				// Result is null on cancel; any exception from Costs.Add is shown as a message and
				// the localized error status.
				if (nd.Result != null)
				{					
					Costs.Add(nd.Result as Cost);
				}
			}
			catch (Exception exc)
			{
				MsgBoxHelper.ShowMessage(exc.Message);
				StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
			}

			UpdateList();
		}
		
		void menu_RemoveCost_Click(object sender, RoutedEventArgs e)
		{
			// Confirmation comes before the selection check; nothing is deleted when nothing is
			// selected.
			if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("DELETE_QUESTION")))
			{
				Cost cost = (Cost)costList.SelectedItem;
				if (cost != null)
				{
	
					try
					{
						Costs.Delete(cost.ID);
					}
					catch (Exception exc)
					{
						MsgBoxHelper.ShowMessage(exc.Message);
						StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
					}
				}
			}
			UpdateList();
		}
	}
}
