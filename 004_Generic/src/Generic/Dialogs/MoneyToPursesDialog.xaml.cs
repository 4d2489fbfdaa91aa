/*
 * A dialog that splits an amount of money across purses. dMoney holds what is still left to split.
 * Choosing a purse converts that remainder into the purse's currency. Each accepted amount is
 * added to mDistribution as a PurseMoney entry, listed, and subtracted from the remainder.
 * Distribute exposes mDistribution through Result, while Cancel sets Result to null; closing with
 * X leaves Result unassigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Generic.Dialogs.SelectDialogs;
using Generic.Helpers;
using dbcontext;
using System.Windows.Controls.Primitives;
using dbcontext.Local.FS;
using Generic.Money;
using System.Globalization;
using System.Threading;
namespace Generic.Dialogs
{
    public partial class MoneyToPursesDialog : Window
    {
        /// <summary>
        /// This is the caller's own Money instance, changed in place by conversion and by each
        /// added amount, so the caller sees the final remainder after the dialog closes.
        /// </summary>
        private Money.Money dMoney;
        /// <summary>
        /// The currency of the most recently selected purse, used to print the remainder.
        /// </summary>
        private Currency CurrentCurrency;

        public MoneyToPursesDialog()
        {
            InitializeComponent();
            btnInputText.Content = "0.0";
        }

        public MoneyToPursesDialog(Money.Money money)
        {
            InitializeComponent();
            dMoney = money;
            CurrentCurrency = dMoney.Currency;
            UpdateDialog();
        }


        private MoneyDestribution result;
        public MoneyDestribution Result
        {
            get
            {
                return result;
            }
            private set
            {
                result = value;
            }
        }

        /// <summary>
        /// Entries build up here for the dialog's whole life; Result only points to this object
        /// once Distribute is pressed.
        /// </summary>
        private MoneyDestribution mDistribution = new MoneyDestribution();
        private void UpdateDialog()
        {
            btnInputText.Content = Generic.Helpers.GenericHelper.GetPrintFormat(dMoney.Value, CurrentCurrency);
        }

        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnPurses_Click(object sender, RoutedEventArgs e)
        {
            SelectPurseDialog spd = new SelectPurseDialog() { Owner = System.Windows.Application.Current.MainWindow };
            spd.ShowDialog();
            if (spd.Result != null)
            {
                btnPurses.Content = spd.Result.Name;
                btnPurses.Tag = spd.Result;
                CurrentCurrency = FSystem.GetCurrencyByID( spd.Result.CurrencyID);
                // The remainder is converted only when currencies differ. For example, choosing a
                // purse in a second currency converts whatever is left. Entries already added keep
                // the currency of the purse they were made for.
                if (dMoney.Currency != CurrentCurrency)
                {
                    dMoney.Value = CurrencyHelper.ConvertMoney(dMoney.Value, dMoney.Currency, CurrentCurrency);
                    dMoney.Currency = CurrentCurrency;
                    UpdateDialog();
                }
            }
        } 

        private bool Validate()
        {
            bool result = true;
            if (String.IsNullOrEmpty(txtValue.Text))
            {
                borderSumma.Background = new SolidColorBrush(Colors.Yellow);
                result = false;
            }
            else
            {
                borderSumma.Background = new SolidColorBrush(Colors.White);
            }
            

            return result;
        }

        /// <summary>
        /// An amount is added only when it parses, is not negative and does not exceed the
        /// remainder, which then goes down by it. E.g. 100 left, add 30, leaves 70.
        /// </summary>
        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            // Validate only rejects empty text. The parse check follows, and nothing happens until
            // a purse has been chosen.
            if (Validate())
            if (btnPurses.Tag != null)
            {
                Purse purse = btnPurses.Tag as Purse;
                decimal val;
                if (decimal.TryParse(txtValue.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out val))
                {
                    if (purse != null)
                    {
                        Currency cur = FSystem.GetCurrencyByID(purse.CurrencyID);

                        // val is compared with the remainder in dMoney.Currency, which after a
                        // purse is chosen matches that purse's currency.
                        if (dMoney.Value >= val && val >= 0)
                        {
                            Generic.Money.Money m = new Money.Money();
                            m.Currency = cur;
                            m.Value = val;

                            mDistribution.Distributions.Add(new PurseMoney() { Money = m, Purse = purse });

                            listDestributions.Items.Add(purse.Name + " - " + Helpers.GenericHelper.GetPrintFormat(val, cur));
                            dMoney.Value -= val;
                        }
                        else
                            MsgBoxHelper.ShowMessage("Not money");
                    }
                    // The button text is refreshed after every successful parse, even when the
                    // amount was rejected.
                    UpdateDialog();
                }
            }
        }

        /// <summary>
        /// Green means the text parses and fits the remainder; red means too much, negative or not
        /// a number.
        /// </summary>
        private void txtValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            decimal money = dMoney.Value;
            decimal val;
            // The same parse and range test as buttonAdd_Click, so a green value will be accepted
            // once a purse is chosen.
            if (decimal.TryParse(txtValue.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out val))
            {
                if (money >= val && val >= 0)
                {
                    txtValue.Foreground = new SolidColorBrush(Colors.Green);
                }
                else
                {
                    txtValue.Foreground = new SolidColorBrush(Colors.Red);
                }
            }
            else
            {
                txtValue.Foreground = new SolidColorBrush(Colors.Red); 
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Result = null;
            this.Close();
        }

        private void btnDistribute_Text(object sender, RoutedEventArgs e)
        {
            Result = mDistribution;
            this.Close();
        }
    
    }
}
