/*
 * Shows the report lines from Reports.AllReports, computing them off the UI thread each time the
 * page becomes visible. A fresh BackgroundWorker reads the reports into the shared result field
 * and posts UpdateList to the dispatcher to bind them. On completion it fades the page in and
 * hides the wait window. Hiding the page fades it out and shows that wait window, which
 * UserControl_Loaded looks up on the main window by the name ReportsWait.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using dbcontext;
using Generic.Helpers;
using Finance.Pages.Reports;
using Generic.Controls;
using Localization;
using System.Windows.Media.Animation;

namespace Finance.Pages
{
	public partial class ReportsPage
	{
        /// <summary>
        /// InitWorker replaces this on every show. Handlers are therefore attached to one new
        /// instance each time, and RunWorkerAsync is never called on a worker still busy from the
        /// previous show.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        private IEnumerable<String> result;
        private WaitWindow wait;

		public ReportsPage()
		{
			this.InitializeComponent();
            xParag.Inlines.Add(LocalizationManager.Str("REPORT_TEXT"));
        }

        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(1,KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            this.BeginAnimation(OpacityProperty,anim);
            wait.Hide();
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                result = Reports.Reports.AllReports;
                // listBox belongs to the UI thread, so the binding is posted to the dispatcher
                // instead of being set here. result is assigned just before, so UpdateList sees
                // it.
                Dispatcher.BeginInvoke(new Action(UpdateList));
                System.Threading.Thread.Sleep(50);
            }catch(Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
            }
        }

        private void UpdateList()
        {
            listBox.ItemsSource = result;
        }

        private void Print()
        {
            var printDialog = new PrintDialog { PageRangeSelection = PageRangeSelection.AllPages, UserPageRangeEnabled = true };
            printDialog.ShowDialog();
        }

        private void InitWorker()
        {
            worker = new BackgroundWorker();
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            wait = (WaitWindow) Application.Current.MainWindow.FindName("ReportsWait");
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((Boolean) e.NewValue)
            {
                InitWorker();
                worker.RunWorkerAsync();
            }
            else
            {
            	DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
            	anim.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            	this.BeginAnimation(OpacityProperty, anim);
                wait.Show();
            }
        }
    }
}
