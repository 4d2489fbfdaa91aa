/*
 * Lists incomes and lets the user add or delete them through a context menu. Every action ends by
 * rebinding the list to DataSources.Incomes, even when the dialog was cancelled or the business
 * call failed. Failures are shown as a message and set a localized error status.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DataAnalyze;
using Generic.Dialogs;
using Generic.Helpers;
using dbcontext.Sources;
using Localization;

namespace Finance.Windows.Edit
{
    public partial class IncomeEdit : UserControl
    {
        public IncomeEdit()
        {
            InitializeComponent();
        }

        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateList();
        }

        private void UpdateList()
        {
            incomeList.ItemsSource = dbcontext.Sources.DataSources.Incomes;
        }

        private void menu_AddIncome_Click(object sender, RoutedEventArgs e)
        {
            // The dialog result is cast with as, and only a non-null Result reaches Incomes.Add.
            var dialog = new CIEditDialog(false) { Owner = Application.Current.MainWindow };
            dialog.ShowDialog();
            try
            {
                if (dialog.Result != null)
                {
                    Generic.Business.Incomes.Add(dialog.Result as dbcontext.Income);
                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
            UpdateList();
        }

        /// <summary>
        /// The confirmation is asked before the selection is checked, so with nothing selected,
        /// answering yes still deletes nothing.
        /// </summary>
        private void menu_RemoveIncome_Click(object sender, RoutedEventArgs e)
        {
            if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("DELETE_QUESTION")))
            {
                var item = (dbcontext.Income)incomeList.SelectedItem;
                if (item != null)
                {
                    try
                    {
                        Generic.Business.Incomes.Delete(item.ID);
                    }
                    catch (Exception ex)
                    {
                        MsgBoxHelper.ShowMessage(ex.Message);
                        StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
                    }
                }
            }
            UpdateList();
        }

        #endregion
    }
}
