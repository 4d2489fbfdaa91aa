/*
 * Modal dialog that builds a new debt from a debtor, purse, expiration date, amount, interest
 * percent and note. The picker buttons open the person, purse and date dialogs and write their
 * choices straight into the working Debt, while the amount and percent boxes only recolour as the
 * user types. On Add, Validate re-parses those boxes into summa and percent and highlights bad
 * fields in yellow, and only when everything passes is the Debt completed and exposed through
 * Result. Cancel sets Result to null.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Threading;
using System.Globalization;
using dbcontext;


namespace Generic.Dialogs
{
    public partial class NewDebtDialog : Window
    {
        /// <summary>
        /// Working debt that the picker handlers fill in; it becomes Result only after validation
        /// passes.
        /// </summary>
        private Debt mDebt = new Debt ();
        private Purse mPurse = new Purse ();
        /// <summary>
        /// Set only by Validate, so it holds the typed amount only after Validate has run.
        /// </summary>
        private decimal summa;
        /// <summary>
        /// Starts at 100, but Validate overwrites it with the parsed percent box, or 0 when parsing
        /// fails.
        /// </summary>
        private decimal percent = new decimal (100.0d);

        public NewDebtDialog ()
        {
            InitializeComponent ();
            // Expiration defaults to one day from now and is kept unless a date is picked.
            this.mDebt.Expiration = DateTime.Now.AddDays (1.0d);
        
        }

        private Debt mResult;

        public Debt Result {
            get {
                return this.mResult;
            }
            set {
                this.mResult = value;
            }
        }

        private void ButtonAdd_Click (object sender, RoutedEventArgs e)
        {
            // Validate must run first because it fills summa and percent from the text boxes.
            if (Validate ()) {
                mDebt.Note = txtNote.Text;
                mDebt.Percents = this.percent;
                mDebt.Amount = summa;
            this.Result = mDebt;
            this.Close ();
            }
        }

        /// <summary>
        /// Selected purse for the caller to use alongside Result; the Debt itself receives only the
        /// purse's CurrencyID.
        /// </summary>
        public Purse Purse
        {
            get { return this.mPurse; }
        }
        
        private void ButtonCancel_Click (object sender, RoutedEventArgs e)
        {
            this.Result = null;
            this.Close ();
        }

        private bool Validate ()
        {
            bool valid = true;


            // Parse checks on the same boxes follow and set the final colour; an empty box also
            // fails parsing, so it stays yellow.
            if (string.IsNullOrEmpty (this.txtSumma.Text)) {
                this.borderSumma.Background = new SolidColorBrush (Colors.Yellow);
                valid = false;
            } else {
                
                this.borderSumma.Background = new SolidColorBrush (Colors.White);
            }

            if (string.IsNullOrEmpty (this.txtPercents.Text)) {
                this.borderPercent.Background = new SolidColorBrush (Colors.Yellow);
                valid = false;
            } else {
                
                this.borderPercent.Background = new SolidColorBrush (Colors.White);
            }


            if (string.IsNullOrEmpty (this.txtNote.Text)) {
                this.borderNote.Background = new SolidColorBrush (Colors.Yellow);
                valid = false;
            } else {
                
                this.borderNote.Background = new SolidColorBrush (Colors.White);
            }

            // NumberStyles.Currency with the current culture accepts currency symbols and group
            // separators, e.g. "$1,250.50" gives 1250.50 under en-US.
            if (!decimal.TryParse (this.txtSumma.Text, NumberStyles.Currency,
                    Thread.CurrentThread.CurrentCulture, out summa)) {
                this.borderSumma.Background = new SolidColorBrush (Colors.Yellow);
                valid = false;
            } else {
                
                this.borderSumma.Background = new SolidColorBrush (Colors.White);
            }

            if (!decimal.TryParse (this.txtPercents.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture,
                    out percent)) {
                this.borderPercent.Background = new SolidColorBrush (Colors.Yellow);
                valid = false;
            } else {
                
                this.borderPercent.Background = new SolidColorBrush (Colors.White);
            }

            // A negative percent fails validation without a highlight; zero is accepted.
            if (this.percent < new decimal (0)) {
                valid = false;
            }

            if (mPurse == null) {
                valid = false;
            }

            // Stays invalid until a debtor is chosen through btn_SelectDebter.
            if (mDebt.PersonID == Guid.Empty) {
                valid = false;
            }


            return valid;
        }

        private void btn_SelectDebter (object sender, RoutedEventArgs e)
        {
            var dlg = new Dialogs.SelectDialogs.SelectPersonDialog ();
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog ();

            Person p = dlg.Result;

            if (p != null) {
                btnDebter.Content = p.Surname + " " + p.Name;
                mDebt.PersonID = p.ID;
            }

        }

        private void btn_SelectDate_Click (object sender, RoutedEventArgs e)
        {
            Dialogs.SelectDialogs.SelectDateDialog dlg = new Dialogs.SelectDialogs.SelectDateDialog ();
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog ();
            // A cancelled date dialog leaves Result unset and the expiration as it was.
            if (dlg.Result == DateTime.MinValue) return;
            btnDate.Content = dlg.Result.ToShortDateString ();

            mDebt.Expiration = dlg.Result;

        }

        /// <summary>
        /// Live feedback only, green when the text parses and red otherwise; Validate parses the
        /// value again.
        /// </summary>
        private void txtSumma_TextChanged (object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            decimal val;

            if (decimal.TryParse (txtSumma.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out val)) {
                txtSumma.Foreground = new SolidColorBrush (Colors.Green);
            } else {
                txtSumma.Foreground = new SolidColorBrush (Colors.Red);
            }
        }

        private void txtPercents_TextChanged (object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            decimal val;

            if (decimal.TryParse (txtPercents.Text, NumberStyles.Currency, Thread.CurrentThread.CurrentCulture, out val)) {
                txtPercents.Foreground = new SolidColorBrush (Colors.Green);
            } else {
                txtPercents.Foreground = new SolidColorBrush (Colors.Red);
            }
        }

        private void btn_SelectPurse_Click (object sender, RoutedEventArgs e)
        {
            var dlg = new Dialogs.SelectDialogs.SelectPurseDialog ();
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog ();

            // A cancelled purse dialog keeps the previous purse and currency.
            if (dlg.Result != null) {
                mPurse = dlg.Result;
                // The debt's currency follows the chosen purse, and the caption shows the purse
                // name with its currency name in brackets.
                mDebt.CurrencyID = mPurse.CurrencyID;
                btnPurse.Content = string.Format ("{0} ({1})", mPurse.Name,
                    dbcontext.Local.FS.FSystem.GetCurrencyNameByID (mPurse.CurrencyID));
            }

        }
    }
}
