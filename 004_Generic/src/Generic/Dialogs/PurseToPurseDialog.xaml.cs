/*
 * Modal form for moving money between two purses. The user picks the source and the destination
 * with SelectPurseDialog and types an amount, which is checked live against the source balance.
 * After ShowDialog the caller reads Result, SourcePurse, DestinationPurse and Amount. Add closes
 * with Result true only when both purses are set, and Cancel closes with it false.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Generic.Helpers;
using Generic.Dialogs.SelectDialogs;

using dbcontext;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for PurseToPurseDialog.xaml
    /// </summary>
    public partial class PurseToPurseDialog : Window
    {
        public PurseToPurseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefills the source purse and moves focus to the amount box, for transfers started from
        /// a known purse.
        /// </summary>
        public PurseToPurseDialog(Purse source)
        {
            InitializeComponent();
            SourcePurse = source;
            btnSourcePurse.Content = Format(source);
            txtAmount.Focus();
        }

        string Format(Purse source)
        {
            // Shows the purse name followed, in brackets, by the purse's value as formatted by
            // GetPrintFormat.
            return String.Format("{0} [{1}]", source.Name, GenericHelper.GetPrintFormat(source)); 
        }

        bool result = false;
        public bool Result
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

        Purse sourcePurse;
        public Purse SourcePurse
        {
            set
            {
                sourcePurse = value;
            }
            get
            {
                return sourcePurse;
            }
        }

        Purse destinationPurse;
        public Purse DestinationPurse
        {
            set
            {
                destinationPurse = value;
            }
            get
            {
                return destinationPurse;
            }
        }

        decimal amount;
        public decimal Amount
        {
            set
            {
                amount = value;
            }
            get
            {
                return amount;
            }
        }

        bool Validate()
        {
            // Marks each missing purse button red and resets chosen ones to black; both are
            // checked, so the user sees every missing choice at once.
            bool Res = true;
            if (SourcePurse == null)
            {
                btnSourcePurse.Foreground = new SolidColorBrush(Colors.Red);
                Res = false;
            }
            else
            {
                btnSourcePurse.Foreground = new SolidColorBrush(Colors.Black);
            }

            if (DestinationPurse == null)
            {
                btnDestinationPurse.Foreground = new SolidColorBrush(Colors.Red);
                Res = false;
            }
            else
            {
                btnDestinationPurse.Foreground = new SolidColorBrush(Colors.Black);
            }

            return Res;

        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate() == true)
            {
                Result = true;
                Close();
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = false;
            Close();
        }

        private void btn_SelectSourcePurse(object sender, RoutedEventArgs e)
        {
            SelectPurseDialog wnd = new SelectDialogs.SelectPurseDialog();
            wnd.Owner = Application.Current.MainWindow;
            wnd.ShowDialog();
            // A null result leaves the earlier source and its caption untouched.
            Purse purse = wnd.Result;

            if (purse != null)
            {
                SourcePurse = purse;
                btnSourcePurse.Content = Format(purse);
            }
        }

        private void btn_SelectDestinationPurse(object sender, RoutedEventArgs e)
        {
            SelectPurseDialog wnd = new SelectDialogs.SelectPurseDialog();
            wnd.Owner = Application.Current.MainWindow;
            wnd.ShowDialog();
            Purse purse = wnd.Result;

            if (purse != null)
            {
                DestinationPurse = purse;
                // The destination button shows only the name, without the bracketed value shown
                // for the source.
                btnDestinationPurse.Content = purse.Name;
            }
        }

        private void txtAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Without a source there is nothing to compare against, so the text turns red and
            // Amount keeps its previous value.
            if (SourcePurse == null)
            {
                txtAmount.Foreground = new SolidColorBrush(Colors.Red);
                return;
            }

            decimal sourceValue = SourcePurse.Value;
            decimal destValue;
            // NumberStyles.Currency with the thread culture accepts that culture's currency symbol
            // and group separators. With a source of 500, "200" turns green, while "600" and text
            // that fails to parse both turn red.
            if (Decimal.TryParse(txtAmount.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out destValue) == true)
            {
                if (sourceValue >= destValue)
                {
                    txtAmount.Foreground = new SolidColorBrush(Colors.Green);
                }
                else
                {
                    txtAmount.Foreground = new SolidColorBrush(Colors.Red);
                }
            }
            else
            {
                txtAmount.Foreground = new SolidColorBrush(Colors.Red);
            }
            // TryParse sets destValue to zero on failure, so unparseable text leaves Amount at 0.
            Amount = destValue;
        }
    }
}
