/*
 * Shows the currency list and lets its context menu add, edit, remove or make default a currency.
 * The list is reloaded on a BackgroundWorker each time the page becomes visible or Refresh runs.
 * WorkerDoWork copies DataSources.Currencies into result off the UI thread and queues
 * UpdateCurrencyList on the dispatcher to bind it and select the default. WorkerRunWorkerCompleted
 * then fades the page back in and hides the wait window. Hiding the page fades it out and shows
 * that window, and Refresh drops opacity to zero at once. The wait window is found only on Loaded,
 * so Loaded must run before any path that shows it.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

using Generic.Business;
using Generic.Events.Args;
using Localization;
using Generic.Events;
using Generic.Helpers;
using Generic.Controls;
using Generic.Dialogs;
using dbcontext;
using dbcontext.Local.FS;
using dbcontext.Sources;

namespace Finance.Pages
{
	public partial class CurrencyPage
	{
		#region Private members
		
		/// <summary>
		/// Written on the worker thread and read on the UI thread by UpdateCurrencyList; each load
		/// replaces it with a new collection.
		/// </summary>
		ObservableCollection<Currency> result;
		BackgroundWorker worker = new BackgroundWorker();
		/// <summary>
		/// Looked up by name in the main window on Loaded, so it is null until then.
		/// </summary>
		WaitWindow wait;
		
		#endregion
		
		public CurrencyPage()
		{
			InitializeComponent();
			InitWorker();
		}
		
		#region Methods
		
		/// <summary>
		/// Runs after WorkerDoWork returns; the single keyframe animates opacity from its current
		/// value up to 1 over one second, replacing the fade started by Refresh or by hiding.
		/// </summary>
		private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			DoubleAnimationUsingKeyFrames a = new DoubleAnimationUsingKeyFrames();
			a.KeyFrames.Add(new SplineDoubleKeyFrame(1.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
			this.BeginAnimation(OpacityProperty, a);
			
			if (wait != null)
				wait.Hide();
		}
		
		private void WorkerDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Reads the data source here, on the worker thread, so the read does not run on
				// the UI thread.
				result = new ObservableCollection<Currency>(DataSources.Currencies);
				// ItemsSource must be set on the UI thread, so the list update is queued on the
				// dispatcher instead of called directly.
				Dispatcher.BeginInvoke(new Action(UpdateCurrencyList));
				Thread.Sleep(50);
			}
			catch (Exception exc)
			{
				MsgBoxHelper.ShowMessage(exc.Message);
			}
		}
		
		/// <summary>
		/// A BackgroundWorker cannot be started again while it is still busy, so each load gets a
		/// new instance with both handlers attached instead of reusing the old one.
		/// </summary>
		void InitWorker()
		{
			worker = new BackgroundWorker();
			worker.DoWork += WorkerDoWork;
			worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
		}
		
		void Refresh()
		{
			DoubleAnimationUsingKeyFrames a = new DoubleAnimationUsingKeyFrames();
			// A keyframe at time zero makes the page invisible at once, unlike the one-second fade
			// used when the page is hidden.
			a.KeyFrames.Add(new SplineDoubleKeyFrame(0.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
			this.BeginAnimation(OpacityProperty, a);
			
			wait.ShowFast();
			InitWorker();
			worker.RunWorkerAsync();
		}
		
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			wait = (WaitWindow)Application.Current.MainWindow.FindName("CurrencyWait");
		}
		
		private void UpdateCurrencyList()
		{
			currencyList.ItemsSource = result;
			
			// Selects only the first currency flagged IsDefault; if none is flagged, this loop
			// selects nothing.
			foreach(var item in currencyList.Items)
			{
				Currency c = item as Currency;
				if (c != null && c.IsDefault)
				{
					currencyList.SelectedItem = c;
					break;
				}
			}
			
			// Raised on every reload, after binding and selection.
			EventsManager.Event(this, new EEventArgs { Event = EEventType.CURRENCY_LIST_UPDATE });
		}
		
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// NewValue is the new IsVisible value: true starts a background load, false fades the
			// page out over one second and shows the wait window until the next load completes.
			if ((bool)e.NewValue)
			{
				InitWorker();
				worker.RunWorkerAsync();
			}
			else
			{
				DoubleAnimationUsingKeyFrames a = new DoubleAnimationUsingKeyFrames();
				a.KeyFrames.Add(new SplineDoubleKeyFrame(0.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
				this.BeginAnimation(OpacityProperty, a);
				wait.Show();
			}
		}
		
		void menu_AddCurrency_Click(object sender, RoutedEventArgs e)
		{
			dbcontext.Currency newCurrency = new Currency();
			NewCurrencyDialog window = new NewCurrencyDialog();
			window.Owner = Application.Current.MainWindow;
			// The dialog works on this new object, which is saved only when Result is true.
			window.DataContext = newCurrency;
			window.Init();
			window.ShowDialog();
			
			try
			{
				if (window.Result)
				{
					// Order is add, update FSystem, reload, notify, then write history; an
					// exception at any step skips the later ones and shows the message plus the
					// localized error status.
					Currencies.Add(newCurrency);
					FSystem.UpdateCurrencies();

					Refresh();
					
					EventsManager.Event(this, new EEventArgs { Event = EEventType.ADD_CURRENCY });
					
					HistoryHelper.WriteHistory(HistoryAction.ADD, newCurrency);
				}
			}
			catch (Exception exc)
			{
				MsgBoxHelper.ShowMessage(exc.Message);
				StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
			}
		}
		
		void menu_SetDefaultCurrency_Click(object sender, RoutedEventArgs e)
		{
			// With no selection nothing is converted, but the list is still reloaded.
			if (currencyList.SelectedIndex != -1)
			{
				Currencies.ConvertCurrencyRate(currencyList.SelectedItem as Currency);
			}
			
			Refresh();
		}
		
		void menu_RemoveCurrency_Click(object sender, RoutedEventArgs e)
		{
			// The confirmation comes before the selection check, so the question appears even when
			// nothing is selected.
			if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("DELETE_QUESTION")))
			{
				Currency currency = (Currency)currencyList.SelectedItem;
				if (currency != null)
				{
					try
					{
						Currencies.Delete(currency.ID);
						FSystem.UpdateCurrencies();
						
						Refresh();
						
						HistoryHelper.WriteHistory(HistoryAction.REMOVE, currency);
						
						EventsManager.Event(this, new EEventArgs { Event = EEventType.REMOVE_CURRENCY });
					}
					catch (Exception exc)
					{
						MsgBoxHelper.ShowMessage(exc.Message);
						StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
					}
				}
			}
		}
		
		void ContextMenu_Opening(object sender, ContextMenuEventArgs e)
		{
			ListBox sourceBox = e.Source as ListBox;
			
			if (sourceBox != null)
			{
				Currency currency = (Currency)sourceBox.SelectedItem;

				ContextMenuHelper.Context = sourceBox.ContextMenu;

				if (currency != null)
				{
					// A default currency cannot be edited or made default; Delete is disabled
					// unless it is the only item, and in that case Delete keeps whatever enabled
					// state it already had.
					if (currency.IsDefault)
					{
						if (sourceBox.Items.Count != 1)
						{
							ContextMenuHelper.DisableItem("DELETE_TEXT");
						}
						ContextMenuHelper.DisableItem("EDIT_TEXT");
						ContextMenuHelper.DisableItem("CONTEXTMENU_DEFAULT_TEXT");
					}
					else
					{
						ContextMenuHelper.EnableItem("DELETE_TEXT");
						ContextMenuHelper.EnableItem("EDIT_TEXT");
						ContextMenuHelper.EnableItem("CONTEXTMENU_DEFAULT_TEXT");
					}
				}
				else
				{
					// With no selection, all three actions are disabled.
					ContextMenuHelper.DisableItem("EDIT_TEXT");
					ContextMenuHelper.DisableItem("DELETE_TEXT");
					ContextMenuHelper.DisableItem("CONTEXTMENU_DEFAULT_TEXT");
				}
			}
		}
		
		void menu_EditCurrency_Click(object sender, RoutedEventArgs e)
		{
			if (currencyList.SelectedItem != null)
			{
				NewCurrencyDialog window = new NewCurrencyDialog();
				window.Owner = Application.Current.MainWindow;
				// The selected object itself is the DataContext, and when Result is true that same
				// object is passed to Currencies.Update.
				window.DataContext = currencyList.SelectedItem;
				window.ShowDialog();
				
				try
				{
					if (window.Result)
					{
						var curr = currencyList.SelectedItem as Currency;
						if (curr != null)
						{
							Currencies.Update(curr);
							
							Refresh();
							
							HistoryHelper.WriteHistory(HistoryAction.UPDATE, curr);
						}
					}
				}
				catch (Exception exc)
				{
					MsgBoxHelper.ShowMessage(exc.Message);
					StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
				}
			}
		}
		
		#endregion
	}
}
