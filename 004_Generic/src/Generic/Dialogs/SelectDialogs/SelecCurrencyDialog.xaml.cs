/*
 * Currency picker: lists the known currencies with the default one preselected and returns the
 * double-clicked currency in Result. It also lets the user create a new currency, which is stored,
 * synced to the local cache and then relisted. Errors raised while storing appear in a message box
 * and in the status bar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using dbcontext;

using Generic.Helpers;
using Localization;

namespace Generic.Dialogs.SelectDialogs
{
    /// <summary>
    /// Interaction logic for SelectCurrencyDialog.xaml
    /// </summary>
    public partial class SelectCurrencyDialog : Window
    {
        public SelectCurrencyDialog()
        {
            InitializeComponent();
            UpdateCurrencyList();
        }

        private void UpdateCurrencyList()
        {
            currencyList.ItemsSource = dbcontext.Sources.DataSources.Currencies;
            // Items is walked after binding, so the first currency with IsDefault true becomes the
            // selection; items that are not Currency are skipped.
            foreach (object localitem in currencyList.Items)
            {
                Currency curr = localitem as Currency;
                if (curr != null)
                {
                    if (curr.IsDefault == true)
                    {
                        currencyList.SelectedItem = curr;
                        break;
                    }
                }

            }
        }

        Currency result = null;
        public Currency Result
        {
            set
            {
                result = value;
            }
            get
            {
                return result;
            }
        }

        private void personList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // With nothing selected the as cast yields null, so Result is null.
            Result = currencyList.SelectedItem as Currency;
            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Currency curr = new Currency();
            NewCurrencyDialog newCurrDialog = new NewCurrencyDialog();
            newCurrDialog.Owner = Application.Current.MainWindow;
            // The new Currency is the dialog's DataContext, so the fields edited there land in
            // this same object, which is the one that gets stored.
            newCurrDialog.DataContext = curr;
            newCurrDialog.Init();
            newCurrDialog.ShowDialog();
                // Only storing and syncing are guarded; the list is rebound afterwards whatever
                // the outcome.
                try
                {
                    if (newCurrDialog.Result == true)
                    {
                        Generic.Business.Currencies.Add(curr);
                        UpdateCurrencyList();

                        //synch with local storage
                        dbcontext.Local.FS.FSystem.UpdateCurrencies();
                    }

                }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
            UpdateCurrencyList();
        }
    }
}
