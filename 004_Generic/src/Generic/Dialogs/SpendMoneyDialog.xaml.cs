/*
 * A dialog for spending money from a purse on a cost article. The caller may preset the source
 * purse; the user then picks an article, can switch purses, and types an amount that is checked on
 * every change against the selected purse's balance. Add closes the window only when an article, a
 * purse and a valid amount are all present, and then sets Result to a non-null marker. The caller
 * reads Cost, SourcePurse and Amount for the data.
 */
using System;
using System.Windows;
using System.Windows.Media;
using dbcontext;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for SpendMoneyDialog.xaml
    /// </summary>
    public partial class SpendMoneyDialog : Window
    {
        public SpendMoneyDialog()
        {
            InitializeComponent();
        }

        public SpendMoneyDialog(Purse purse)
        {
            InitializeComponent();
            mPurse = purse;
            SourcePurse = mPurse;
            btnSourcePurse.Content = Format(mPurse);
        }

        #region Variables

        /// <summary>
        /// Keeps the purse passed to the constructor. SourcePurse starts out with it, but the
        /// picker may replace it.
        /// </summary>
        private Purse mPurse;
        private bool ValidAmount;

        #endregion Variables

        #region Properties

        public Purse SourcePurse { get; set; }
        public Cost Cost { get; set; }
        public object Result { get; set; }
        public decimal Amount { get; set; }

        #endregion Properties

        #region Methods

        private void txtAmount_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // With no purse selected, as after the parameterless constructor, typing changes
            // nothing and the amount stays invalid.
            if (SourcePurse != null)
            {
                decimal trg = SourcePurse.Value;
                decimal newVal;
                // The Currency style also accepts a currency symbol, group separators and a
                // negative in parentheses, so "(5)" parses as -5 and is marked red.
                if (Decimal.TryParse(txtAmount.Text, System.Globalization.NumberStyles.Currency,
                    System.Threading.Thread.CurrentThread.CurrentCulture, out newVal))
                {
                    // An amount equal to the whole balance is accepted; a value larger than the
                    // balance, or a negative one, is marked invalid.
                    if (trg >= newVal && newVal >= 0)
                    {
                        txtAmount.Foreground = new SolidColorBrush(Colors.Green);
                        ValidAmount = true;
                    }
                    else
                    {
                        txtAmount.Foreground = new SolidColorBrush(Colors.Red);
                        ValidAmount = false;
                    }
                }
                else
                {
                    txtAmount.Foreground = new SolidColorBrush(Colors.Red);
                    ValidAmount = false;
                }
                // Amount follows the text even when it is invalid. Typing 150 against a balance of
                // 100 leaves Amount at 150 with ValidAmount false, and unparsable text sets Amount
                // to 0.
                Amount = newVal;
            }
        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                // Result carries no data; it only signals that the user confirmed.
                Result = new object();
                Close();
            }
        }

        private bool Validate()
        {
            bool result = true;
            if (Cost == null) result = false;
            if (SourcePurse == null) result = false;
            if (ValidAmount == false) result = false;
            return result;
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = null;
            Close();
        }

        private void btn_SelectArticle(object sender, RoutedEventArgs e)
        {
            SelectDialogs.SelectArticleDialog dlg = new Generic.Dialogs.SelectDialogs.SelectArticleDialog(true) { Owner = Application.Current.MainWindow };
            dlg.ShowDialog();
            // Anything other than a Cost, including null on cancel, keeps the current article.
            Cost c = dlg.Result as Cost;
            if (c != null)
            {
                Cost = c;
                btnArticle.Content = c.Name;
            }
        }

        private string Format(Purse source)
        {
            return String.Format("{0} [{1}]", source.Name, Generic.Helpers.GenericHelper.GetPrintFormat(source));
        }

        /// <summary>
        /// Changing the purse rechecks the typed amount against the new balance.
        /// </summary>
        private void btn_SelectSourcePurse(object sender, RoutedEventArgs e)
        {
            Generic.Dialogs.SelectDialogs.SelectPurseDialog dlg = new Generic.Dialogs.SelectDialogs.SelectPurseDialog() { Owner = Application.Current.MainWindow };
            dlg.ShowDialog();
            Purse source = dlg.Result;
            if (source != null)
            {
                SourcePurse = source;
                btnSourcePurse.Content = Format(source);
                // The handler reads neither argument, so it is called directly here to recheck the
                // amount.
                txtAmount_TextChanged(null, null);
            }
        }

        #endregion Methods
    }
}
