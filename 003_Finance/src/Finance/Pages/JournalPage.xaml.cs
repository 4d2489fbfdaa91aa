/*
 * Loads the current month's journal entries and the income and outcome totals on a background
 * worker each time the page becomes visible, then hands them to the UI thread. Hiding the page
 * fades it out over one second and shows a shared wait window, and a finished load fades it back
 * in and hides that window. The wait window is found by name in Loaded, so the hide branch and the
 * completion handler rely on Loaded having run first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.Threading;
using Generic.Business;
using Generic.Controls;
using Generic.Helpers;

using System.ComponentModel;
using dbcontext;

namespace Finance.Pages
{
    public partial class JournalPage
    {
        /// <summary>
        /// A single worker serves every load; a page shown again while a load is still running
        /// waits for that load.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Written on the worker thread and read on the UI thread in UpdateJournalList, which is
        /// queued only after all three are set.
        /// </summary>
        private ObservableCollection<Journal> result;
        private string IncomeResult;
        private string OutResult;
        private int SizeTemp = 0;
        private WaitWindow wait;

        public JournalPage()
        {
            InitializeComponent();
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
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
                using (var db = new FinanceDB())
                {
                    // Matches both the month and the year of the current clock, so the same month
                    // of an earlier year is excluded, and the newest entries come first.
                    var q = from i in db.Journal
                            where (i.Date.Month == DateTime.Now.Month) &&
                            (i.Date.Year == DateTime.Now.Year)
                            orderby i.Date descending
                            select i;
                    IncomeResult = Generic.Business.Journals.Income();
                    OutResult = Generic.Business.Journals.Outcome();
                    // Building the collection enumerates the deferred query here, inside the using
                    // block, while the database context is still open.
                    result = new ObservableCollection<Journal>(q);
                }
                // The list update is queued to the dispatcher before the worker returns, so it is
                // queued before the completion handler is raised.
                Dispatcher.BeginInvoke(new Action(UpdateJournalList));
                Thread.Sleep(50);
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            wait = (WaitWindow)Application.Current.MainWindow.FindName("JournalWait");
        }

        private void UpdateJournalList()
        {
            journalList.ItemsSource = result;
            txtIncomeMonth.Text = IncomeResult;
            txtOutMonth.Text = OutResult;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                if (!worker.IsBusy) worker.RunWorkerAsync();
            }
            else
            {
                var da = new DoubleAnimationUsingKeyFrames();
                da.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, da);
                wait.Show();
            }
        }
    }
}
