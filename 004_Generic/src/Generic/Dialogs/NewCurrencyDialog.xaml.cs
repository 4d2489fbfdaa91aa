/*
 * Dialog for entering or editing a currency. The caller must set DataContext to a Currency before
 * the dialog shows, and may call Init to seed a new one. Add checks the four fields, parses the
 * rate and writes it into the Currency. It then sets Result to true and closes. Cancel sets Result
 * to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.Globalization;
using dbcontext;
using dbcontext.Local.FS;
using Localization;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for NewCurrencyDialog.xaml
    /// </summary>
    public partial class NewCurrencyDialog : Window
    {
        public NewCurrencyDialog()
        {
            InitializeComponent();
            txt_name.Focus();
        }

        public void Init()
        {
            // This throws if DataContext is null or is not a Currency.
            Currency currency = (Currency)this.DataContext;

            currency.Rate = 1;
            currency.Format = "#{VALUE}{SIGN}#";
        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            // Validate highlights every empty field in yellow at once instead of stopping at the
            // first one.
            if (Validate())
            {
                decimal val;
                // NumberStyles.Currency accepts a currency symbol, thousands separators and a
                // decimal point in the current culture's style. For example, under en-US
                // "$1,234.50" parses to 1234.50.
                if (decimal.TryParse(txt_rate.Text,
                    NumberStyles.Currency,
                    Thread.CurrentThread.CurrentCulture,
                    out val))
                {
                    Currency currency = (Currency)this.DataContext;
                    // The rate is the only Currency field this code copies from its text box.
                    currency.Rate = val;

                    this.Result = true;

                    this.Close();
                }
                else
                {
                    // Text that does not parse marks the rate field and keeps the dialog open.
                    borderRank.Background = new SolidColorBrush(Colors.Yellow);
                }

            }
        }

        /// <summary>
        /// This stays false unless Add succeeds, including when the window is closed by other
        /// means.
        /// </summary>
        private bool result;
        public bool Result
        {
            set { result = value; }
            get { return result; }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
        }

        private bool Validate()
        {
            bool res = true;
            if (string.IsNullOrEmpty(txt_name.Text))
            {
                borderName.Background = new SolidColorBrush(Colors.Yellow);
                res = false;
            }
            else
            {
                borderName.Background = new SolidColorBrush(Colors.White);
            }

            if (string.IsNullOrEmpty(txt_display.Text))
            {
                borderDisplay.Background = new SolidColorBrush(Colors.Yellow);
                res = false;
            }
            else
            {
                borderDisplay.Background = new SolidColorBrush(Colors.White);
            }

            if (string.IsNullOrEmpty(txt_format.Text))
            {
                borderFormat.Background = new SolidColorBrush(Colors.Yellow);
                res = false;
            }
            else
            {
                borderFormat.Background = new SolidColorBrush(Colors.White);
            }

            if (string.IsNullOrEmpty(txt_rate.Text))
            {
                borderRank.Background = new SolidColorBrush(Colors.Yellow);
                res = false;
            }
            else
            {
                borderRank.Background = new SolidColorBrush(Colors.White);
            }

            return res;
        }

        private void CloseDialog()
        {
            this.Result = false;
            this.Close();
        }

        private void wnd_Loaded(object sender, RoutedEventArgs e)
        {
            Currency currency = (Currency)this.DataContext;

            // An ID other than Guid.Empty means the currency already exists, so the captions
            // switch to editing wording. New currencies get their ID later in Currencies.Add.
            if (currency.ID != Guid.Empty)
            {
                this.txtCaption.Text = LocalizationManager.Str("EDITING_TEXT");
                this.btnCaption.Text = LocalizationManager.Str("EDIT_TEXT");
            }
        
        }


    }
}
