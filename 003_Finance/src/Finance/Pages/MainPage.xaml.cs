/*
 * Fills the main page with history entries, scheduled events and balance lines loaded off the UI
 * thread. Each time the page becomes visible, a fresh BackgroundWorker is created. Its DoWork
 * builds the three sources and queues UpdateData on the dispatcher. Completion fades the page in
 * and hides the wait window that UserControl_Loaded found, while hiding the page fades it out and
 * shows that window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Finance.Scheduler;
using Generic;
using Generic.Controls;
using Generic.Dialogs;
using Generic.Events;
using Generic.Events.Args;
using Generic.Helpers;
using dbcontext;
using dbcontext.Sources;
using DataAnalyze;

namespace Finance.Pages
{
    public partial class MainPage
    {
        public MainPage()
        {
            InitializeComponent();
        }


        private EventScheduler Scheduler = new EventScheduler();

        #region Private methods

        private void InitWorker()
        {
            worker = new BackgroundWorker();
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
        }

        /// <summary>
        /// wait is null until UserControl_Loaded assigns it, so this check lets a load that
        /// completes earlier fade the page in without throwing.
        /// </summary>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var an = new DoubleAnimationUsingKeyFrames();
            an.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            BeginAnimation(OpacityProperty, an);
            if (wait != null)
            {
                wait.Hide();
            }
        }

        /// <summary>
        /// Runs on a background thread and only fills fields; UpdateData, queued on the dispatcher,
        /// moves them into the lists. The scheduler is created per load, so events are re-read each
        /// time. On an exception the error is shown, fields assigned before the failure keep their
        /// new values, and UpdateData is not queued.
        /// </summary>
        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Histories = new ObservableCollection<History>(DataSources.Histories);
                var scheduler = new EventScheduler();
                // An empty set of events empties the list too.
                Events = new ObservableCollection<Event>(scheduler.Events);
                Balance = FinanceManager.Amount;
                Dispatcher.BeginInvoke(new Action(UpdateData));
                Thread.Sleep(50);
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
            }
        }

        private void Refresh()
        {
            var an = new DoubleAnimationUsingKeyFrames();
            an.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
            BeginAnimation(OpacityProperty, an);
            wait.ShowFast();
            InitWorker();
            worker.RunWorkerAsync();
        }

        private BackgroundWorker worker;
        private ObservableCollection<History> Histories;
        private ObservableCollection<Event> Events;
        private IEnumerable<string> Balance;
        /// <summary>
        /// Wait window
        /// </summary>
        private WaitWindow wait;

        /// <summary>
        /// Runs on the UI thread. History and events are bound through ItemsSource, while balance
        /// lines are copied one by one after the list is cleared, so the Balance sequence is
        /// enumerated here and not on the worker.
        /// </summary>
        private void UpdateData()
        {
            lstHistory.ItemsSource = Histories;
            listTask.ItemsSource = Events;
            listBalance.Items.Clear();
            foreach (var s in Balance)
            {
                listBalance.Items.Add(s);
            }
        }

        #endregion

        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            wait = (WaitWindow)Application.Current.MainWindow.FindName("MainWait");
        }

        /// <summary>
        /// Unbinds the history list, leaving it empty until the next load rebinds it.
        /// </summary>
        public void ClearHistioryList()
        {
            lstHistory.ItemsSource = null;
        }

        /// <summary>
        /// Only a non-null dialog Result is handed to FinanceManager.Distribute; the page's lists
        /// are not reloaded here.
        /// </summary>
        private void MoneyArrived_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dialog = new TransferDialog { Owner = Application.Current.MainWindow };
            dialog.ShowDialog();
            if (dialog.Result != null)
            {
                FinanceManager.Distribute(dialog.Result);
            }
        }

        /// <summary>
        /// Showing the page reloads its data every time. Hiding it fades Opacity to 0 over one
        /// second and shows the wait window, which needs Loaded to have set wait.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (((Boolean)e.NewValue))
            {
                InitWorker();
                worker.RunWorkerAsync();
            }
            else
            {
                var an = new DoubleAnimationUsingKeyFrames();
                an.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, an);
                wait.Show();
            }
        }

        #endregion
    }
}
