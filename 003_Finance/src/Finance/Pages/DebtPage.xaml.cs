/*
 * Lists debts and lets the context menu add, pay or clear them. Every change goes through
 * Generic.Business.Debts and ends with Refresh. Each load follows the same path: WorkerDoWork
 * copies DataSources.Debts into result off the UI thread and queues UpdateList on the dispatcher.
 * WorkerRunWorkerCompleted then fades the page in and hides the wait window found on Loaded.
 * Before a reload the page becomes invisible and shows that window, fading out over a second when
 * hidden and at once in Refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Media.Animation;
using Generic.Settings;
using Generic.Dialogs;
using Localization;
using Generic.Controls;
using Generic.Helpers;
using dbcontext.Sources;
using dbcontext.Local.FS;
using Generic.Business;
using dbcontext;
using Generic.Events;
using Generic.Events.Args;

namespace Finance.Pages
{
	/// <summary>
	/// Interaction logic for DebtPage.xaml
	/// </summary>
	public partial class DebtPage
	{
		#region Private members
		
		/// <summary>
		/// Written on the worker thread, then bound by UpdateList on the UI thread.
		/// </summary>
		private ObservableCollection<Debt> result;
		private BackgroundWorker worker = new BackgroundWorker();
		private WaitWindow wait;
		
		#endregion
		
		public DebtPage()
		{
			InitializeComponent();
			InitWorker();
		}
		
		#region Methods
		
		private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Fades from the current opacity up to 1 over one second, replacing any earlier
			// fade-out.
			DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
			animation.KeyFrames.Add(new SplineDoubleKeyFrame(1.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
			this.BeginAnimation(OpacityProperty, animation);
			wait.Hide();
		}
		
		private void WorkerDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				result = new ObservableCollection<Debt>(DataSources.Debts);
				// ItemsSource must be set on the UI thread, so UpdateList is queued instead of
				// called.
				Dispatcher.BeginInvoke(new Action(UpdateList));
				Thread.Sleep(50);
			}
			catch (Exception exc)
			{
				MsgBoxHelper.ShowMessage(exc.Message);
			}
		}
		
		private void menu_AddDebt_Click(object sender, RoutedEventArgs e)
		{
			NewDebtDialog window = new NewDebtDialog();
			window.Owner = Application.Current.MainWindow;
			window.ShowDialog();
			
			// Result is null when the dialog is cancelled; otherwise ProcessDebt runs with the
			// purse chosen in the dialog before the debt is added.
			Debt debt = window.Result;
			if (debt != null)
			{
				Generic.Business.Debts.ProcessDebt(debt, window.Purse);
				Generic.Business.Debts.Add(debt);
				Refresh();
			}
		}
		
		private void ContextMenu_Opening(object sender, ContextMenuEventArgs e)
		{
			ContextMenuHelper.Context = debtsList.ContextMenu;
			
			// With nothing selected, both Pay and Clear are disabled and the method returns early.
			if (debtsList.SelectedItem == null)
			{
				ContextMenuHelper.DisableItem("MENU_CLEAR_DEBT_TEXT");
				ContextMenuHelper.DisableItem("PAY_TEXT");
				return;
			}
			
			ContextMenuHelper.EnableItem("MENU_CLEAR_DEBT_TEXT");
			ContextMenuHelper.EnableItem("PAY_TEXT");
		}
		
		private void UpdateList()
		{
			debtsList.ItemsSource = result;
		}
		
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			wait = (WaitWindow)Application.Current.MainWindow.FindName("DebtWait");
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
				DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
				animation.KeyFrames.Add(new SplineDoubleKeyFrame(0.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
				this.BeginAnimation(OpacityProperty, animation);
				wait.Show();
			}
		}
		
		private void InitWorker()
		{
			// A new worker per load, since a busy BackgroundWorker cannot be started again.
			worker = new BackgroundWorker();
			worker.DoWork += WorkerDoWork;
			worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
		}
		
		void Refresh()
		{
			DoubleAnimationUsingKeyFrames a = new DoubleAnimationUsingKeyFrames();
			// Time-zero keyframe: opacity drops to 0 immediately.
			a.KeyFrames.Add(new SplineDoubleKeyFrame(0.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
			this.BeginAnimation(OpacityProperty, a);
			
			wait.ShowFast();
			InitWorker();
			worker.RunWorkerAsync();
		}
		
		private void menu_PayDebt_Click(object sender, RoutedEventArgs e)
		{
			if(debtsList.SelectedItem != null)
			{
				Debt debt = debtsList.SelectedItem as Debt;
				Currency costCurrency = FSystem.GetCurrencyByID(debt.CurrencyID);
				
				// The amount offered for payment is Debts.Amount(debt), in the debt's own currency
				// looked up by CurrencyID.
				Generic.Money.Money money = new Generic.Money.Money
				{
					Currency = costCurrency,
					Value = Generic.Business.Debts.Amount(debt)
				};
				
				PursesToMoneyDialog window = new PursesToMoneyDialog(money);
				window.Owner = Application.Current.MainWindow;
				window.ShowDialog();
				
				// Result is null on cancel; otherwise the chosen purse amounts are distributed and
				// the debt is cleared.
				if (window.Result != null)
				{
					Purses.DistributePtM(window.Result);
					Generic.Business.Debts.Clear(debt);

					Refresh();
				}
			}
		}
		
		private void menu_ClearDebt_Click(object sender, RoutedEventArgs e)
		{
			// The question is asked before the selection is checked.
			if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("CLEAR_LOAN_QUESTION_TEXT"))
			    && debtsList.SelectedItem != null)
			{
				Debt debt = debtsList.SelectedItem as Debt;
				if (debt != null)
				{
					Generic.Business.Debts.Clear(debt);
					Refresh();
				}
			}
		}
		
		#endregion
	}
}
