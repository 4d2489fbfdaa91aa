/*
 * A dialog for creating or editing a purse, working on a Purse that the caller sets as
 * DataContext. For a new purse, the Loaded handler applies the main currency. For an edit, the
 * caller calls Init after setting DataContext; Init copies the name and description from the
 * FsItem's Purse and relabels the dialog. The currency button opens a picker that writes the
 * chosen currency ID to the purse, and Result is true only after a valid Add.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using dbcontext;
using dbcontext.Local;
using dbcontext.Local.FS;


namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for NewPurseDialog.xaml
    /// </summary>
    public partial class NewPurseDialog : Window
    {
        public NewPurseDialog()
        {
            InitializeComponent();
            txt_name.Focus();
        }

        public NewPurseDialog(FsItem item)
        {
            InitializeComponent();
            Item = item;
            txt_name.Focus();
        }

        /// <summary>
        /// Requires DataContext to be a Purse. Runs on Loaded for a new purse only, giving it the
        /// main currency when one exists; an edited purse keeps its own.
        /// </summary>
        public void SetDefaultCurrency()
        {
            Purse p = (Purse)this.DataContext;
            Currency c = FSystem.GetMainCurrency();
            if (c != null)
            {
                btnCurrency.Content = FSystem.GetCurrencyNameByID(c.ID);
                p.CurrencyID = c.ID;
            }
        }

        #region Variables

        /// <summary>
        /// Null for a new purse; wnd_Loaded uses this to decide whether to apply the default
        /// currency.
        /// </summary>
        FsItem Item;

        #endregion Variables

        #region Properties

        public void Init()
        {
            Purse p = (Purse)Item.Tag;
            Purse ptrg = (Purse)this.DataContext;
            // Only the name and description are copied from the source purse. The button label
            // comes from the DataContext's own CurrencyID, so that field must already hold the
            // purse's currency.
            ptrg.Name = p.Name;
            ptrg.Description = p.Description ?? "";
            Purse trg = (Purse)this.DataContext;
            btnCurrency.Content = FSystem.GetCurrencyNameByID(trg.CurrencyID);
            txtCaption.Text = Localization.LocalizationManager.Str("EDITING_TEXT");
            btn_AddText.Text = Localization.LocalizationManager.Str("EDIT_TEXT");
        }

        public bool Result { set; get; }

        #endregion

        #region Methods

        #region Button Actions

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                if (!String.IsNullOrEmpty(txt_name.Text))
                {
                    Result = true;
                    this.Close();
                }
            }
        }

        #endregion Button Actions

        private bool Validate()
        {
            bool result = true;
            // Both fields are required. Each empty one turns yellow, and every field is checked
            // before the method returns.
            if (String.IsNullOrEmpty(txt_name.Text))
            {
                borderName.Background = new SolidColorBrush(Colors.Yellow);
                result = false;
            }
            else
            {
                borderName.Background = new SolidColorBrush(Colors.White);
            }

            if (String.IsNullOrEmpty(txt_Description.Text))
            {
                borderDescription.Background = new SolidColorBrush(Colors.Yellow);
                result = false;
            }
            else
            {
                borderDescription.Background = new SolidColorBrush(Colors.White);
            }

            return result;
        }

        private void CloseDialog()
        {
            // Cancel records false, so the caller can tell it apart from a confirmed Add.
            Result = false;
            this.Close();
        }

        private void btn_SelectCurrency(object sender, RoutedEventArgs e)
        {
            // Opened as a child of the main window. Cancelling gives a null result and leaves the
            // current currency unchanged.
            SelectDialogs.SelectCurrencyDialog dlg = new SelectDialogs.SelectCurrencyDialog() { Owner = Application.Current.MainWindow };
            dlg.ShowDialog();
            Currency c = dlg.Result;
            if (c != null)
            {
                Purse p = (Purse)this.DataContext;
                p.CurrencyID = c.ID;
                // This label uses the picked currency's own Name, while Init and
                // SetDefaultCurrency look the name up by ID.
                btnCurrency.Content = c.Name;
            }
        }

        #endregion Methods

        private void wnd_Loaded(object sender, RoutedEventArgs e)
        {
            if (Item == null)
                SetDefaultCurrency();
        }

        private void btn_SelectSourcePurse(object sender, RoutedEventArgs e)
        {
        }
    }
}
