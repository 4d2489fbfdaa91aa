/*
 * Lists loans on a background worker and offers context-menu commands to add, clear and pay a
 * loan. Each reload goes through InitWorker, which replaces the worker with a new one wired to the
 * same handlers, so a reload never waits for an earlier worker. Showing the page starts a load,
 * and hiding it fades it out and shows the wait window found in Loaded. The commands change data
 * through Purses and Loans and then call Refresh, which blanks the page at once before reloading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using dbcontext;
using dbcontext.Sources;
using Generic.Business;
using Generic.Controls;
using Generic.Dialogs;
using Generic.Helpers;
using Localization;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

namespace Finance.Pages
{
    public partial class LoanPage : UserControl
    {
        private ObservableCollection<Loan> result;
        /// <summary>
        /// This instance is replaced by InitWorker in the constructor before it is ever started.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        private WaitWindow wait;

        public LoanPage()
        {
            InitializeComponent();
            InitWorker();
        }

        void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var da = new DoubleAnimationUsingKeyFrames();
            da.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            BeginAnimation(OpacityProperty, da);
            wait.Hide(); 
        }

        void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread, so the collection is handed to the UI thread through
                // the dispatcher rather than assigned to the list here.
                result = new ObservableCollection<Loan>(DataSources.Loans);
                Dispatcher.BeginInvoke(new Action(UpdateList));
                Thread.Sleep(50);
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
            }
        }

        private void InitWorker()
        {
            worker = new BackgroundWorker();
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
        }

        private void Refresh()
        {
            var da = new DoubleAnimationUsingKeyFrames();
            // A zero-second keyframe drops opacity to 0 immediately, unlike the one-second fade
            // used when the page is hidden.
            da.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
            BeginAnimation(OpacityProperty, da);
            wait.ShowFast();
            InitWorker();
            worker.RunWorkerAsync();
        }

        private void ContextMenu_Opening(object sender, ContextMenuEventArgs e)
        {
            // The helper works on whatever menu is stored in Context, so Context must be set
            // before items are enabled or disabled by key.
            ContextMenuHelper.Context = loansList.ContextMenu;
            // Clearing and paying need a selected loan, and the add item is left untouched.
            if (loansList.SelectedItem == null)
            {
                ContextMenuHelper.DisableItem("CLEAR_LOAN_TEXT");
                ContextMenuHelper.DisableItem("PAY_TEXT");
            }
            else
            {
                ContextMenuHelper.EnableItem("CLEAR_LOAN_TEXT");
                ContextMenuHelper.EnableItem("PAY_TEXT");
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                InitWorker();
                worker.RunWorkerAsync();
            }
            else
            {
                var da = new DoubleAnimationUsingKeyFrames();
                da.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, da);
                wait.Show();
            }
        }

        private void UpdateList()
        {
            loansList.ItemsSource = result;
        }

        private void menu_AddLoan_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new NewLoanDialog { Owner = Application.Current.MainWindow };
            dialog.ShowDialog();
            var loan = dialog.Result;
            // A null Result means the dialog produced no loan, and nothing is changed. The chosen
            // purse is processed before the loan is stored.
            if (loan != null)
            {
                Purses.ProcessLoan(dialog.Purse, loan);
                Loans.Add(loan);
                Refresh();
            }
        }

        public void RefreshList()
        {
            // Unlike Refresh, this reuses the current worker and does no fade or wait window.
            worker.RunWorkerAsync();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            wait = (WaitWindow)Application.Current.MainWindow.FindName("LoanWait");
        }

        private void menu_ClearLoan_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation is asked before the selection is checked. Refresh runs whenever a
            // selection exists, even if that selection is not a Loan.
            if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("CLEAR_LOAN_QUESTION_TEXT")))
                if (loansList.SelectedItem != null)
                {
                    var item = loansList.SelectedItem as Loan;
                    if (item != null) Loans.Clear(item);
                    Refresh();
                }
        }

        private void menu_PayLoan_Click(object sender, RoutedEventArgs e)
        {
            if (loansList.SelectedItem != null)
            {
                var item = loansList.SelectedItem as Loan;
                var currency = dbcontext.Local.FS.FSystem.GetCurrencyByID(item.CurrencyID);
                // The amount comes from Loans.Amount in the loan's currency. The dialog splits it
                // across purses, and only a non-null result moves the money and clears the loan.
                var money = new Generic.Money.Money { Currency = currency, Value = Loans.Amount(item) };
                var dialog = new MoneyToPursesDialog(money) { Owner = Application.Current.MainWindow };
                dialog.ShowDialog();
                if (dialog.Result != null)
                {
                    Purses.DistributeMtP(dialog.Result);
                    Loans.Clear(item);
                    Refresh();
                }
            }
        }
    }
}
