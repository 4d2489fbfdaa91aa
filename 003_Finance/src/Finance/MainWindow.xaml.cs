/*
 * Main window code-behind for the finance app. Construction sets the UI language from saved
 * settings, shows a splash screen, applies the saved window size and raises MAINWINDOW_LOADED.
 * When the window loads, it adds the pages and addins from the Loader. Menu commands all arrive in
 * MenuCmd_Executed, which picks a handler from the command's string parameter. The money dialogs
 * update balances and then add a Journal entry, and closing the window can save its size back to
 * settings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Finance.Addins.Calculator;
using Finance.Loader;
using Finance.Windows;
using Generic;
using Generic.Business;
using Generic.Dialogs;
using Generic.Events;
using Generic.Events.Args;
using Generic.Helpers;
using Generic.Settings;
using Localization;
using dbcontext;
using dbcontext.Local.FS;
using Global = Generic.Global;

namespace Finance
{
    public partial class MainWindow
    {
        public MainWindow()
        {
#region Setting up the language
            // This runs before InitializeComponent, so the language is set before the XAML is
            // built. Any exception while reading or applying the "Language" option shows a message
            // and falls back to English.
            try
            {
                LocalizationManager.Language = Convert.ToString(SettingsManager.GetOption("Language"));
            }
            catch
            {
                MessageBox.Show("Language file is corrupt", "Error");
                LocalizationManager.Language = "English";
            }
#endregion

            // Show(false) turns off auto-close, so the splash stays up until the explicit Close
            // below fades it out over two seconds.
            var splash = new SplashScreen("Splash\\Splash.png");
            splash.Show(false);     

            InitializeComponent();

            try
            {
                // The size of Settings > Screen; the XAML's 1000x700 stays when it is not a number.
                Width = Convert.ToDouble(SettingsManager.GetOption("ScreenWidth"));
                // If ScreenWidth converts but ScreenHeight throws, the new width is kept and only
                // the height stays at its XAML value.
                Height = Convert.ToDouble(SettingsManager.GetOption("ScreenHeight"));
            }
            catch
            {
            }

            // A failure while closing the splash is swallowed so it cannot stop the window from
            // finishing construction.
            try
            {
                splash.Close(new TimeSpan(0, 0, 2));
            }
            catch
            {
            }

            // Raises MAINWINDOW_LOADED once at construction so listeners can refresh their
            // state.
            EventsManager.Event.Invoke(this, new EEventArgs { Event = EEventType.MAINWINDOW_LOADED });
        }

        /// <summary>
        /// A single Loader instance supplies both the tab pages and the addin items in
        /// LoadAdditions.
        /// </summary>
        readonly Loader.Loader Loader = new Loader.Loader();

        /// <summary>
        /// An exception from LoadAdditions is only shown as a message. Items added before the
        /// failure stay in place, and the version label is still set.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadAdditions();
            }
            catch (Exception exp)
            {
                MsgBoxHelper.ShowMessage(exp.Message);
            }
            txt_Version.Text = "v" + Global.FINANCEMANAGER.VERSION_STR;
        }

        #region Loading additions
        /// <summary>
        /// Pages are added before addins, so a failure while loading pages means no addins are
        /// added at all.
        /// </summary>
        void LoadAdditions()
        {
            foreach (var item in Loader.LoadPages())
            {
                tabMainControl.Items.Add(item);
            }
            foreach (var addin in Loader.LoadAddins())
            {
                addins.Items.Add(addin);
            }
        }
        #endregion
        #region MainWindow button "About..." click event
        void About_Click()
        {
            var about = new AboutDialog { Owner = Application.Current.MainWindow };
            about.ShowDialog();
        }
        #endregion
        #region MainWindow button "Clear History..." click event
        void MenuClearHistoryClick()
        {
            try
            {
                // Every History row is marked with DeleteObject, and all of them are committed by
                // one SaveChanges. The using block disposes the context afterwards.
                using (var db = new FinanceDB())
                {
                    var history = from i in db.History
                                  select i;
                    foreach (var item in history)
                    {
                        db.DeleteObject(item);
                    }
                    db.SaveChanges();
                }

                // The rows are already deleted at this point. The on-screen list is cleared only
                // when the selected tab's header holds a TextBlock with Uid "main" whose text is
                // the localized Main tab title. A null selection, or a header or content of
                // another type, throws and ends up in the catch below.
                var item1 = (TabItem)tabMainControl.SelectedItem;
                var panel = (StackPanel)item1.Header;
                foreach (UIElement item in panel.Children)
                {
                    if (item is TextBlock)
                    {
                        var block = (TextBlock)item;
                        if (block.Uid == "main" && block.Text == LocalizationManager.Str("TAB_MAIN_TEXT"))
                        {
                            var grid = (Grid)item1.Content;
                            var page = (Pages.MainPage)grid.FindName("pageMain");
                            page.ClearHistioryList();
                            break;
                        }
                    }
                }
                // HISTORY_CLEAR is raised even when the Main tab was not selected, so other views
                // can reload from the now-empty table.
                EventsManager.Event.Invoke(this, new EEventArgs { Event = EEventType.HISTORY_CLEAR });
            }
            catch (Exception exp)
            {
                MsgBoxHelper.ShowMessage(exp.Message);
            }
        }
        #endregion

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #region Calculator "Calculator..."
        void MenuCalculatorClick()
        {
            var cdg = new CalculatorAddin { Owner = Application.Current.MainWindow };
            cdg.Show();
        }
        #endregion

        void Button_XClick(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
        /// <summary>
        /// This toggles between maximized and everything else. For example, a minimized window
        /// becomes maximized, not normal.
        /// </summary>
        void Button_OClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }
        void Button__Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// WPF's DragMove throws when the left button is not down, so it is called only while the
        /// button is pressed.
        /// </summary>
        private void HeaderMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Every menu command is always enabled.
        /// </summary>
        private void MenuCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// The parameter is the menu item's localization key. A non-string or unknown parameter
        /// becomes null or falls to default, and nothing happens.
        /// </summary>
        private void MenuCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            switch (e.Parameter as string)
            {
                default:
                    break;
                case "MENU_SETTINGS_TEXT":
                    OnSettingsChanged();
                    break;
                case "MENU_EXIT_TEXT":
                    Application.Current.Shutdown(0);
                    break;
                case "MENU_CALCULATOR_ADDIN_TEXT":
                    MenuCalculatorClick();
                    break;
                case "MENU_CLEARHISTORY_TEXT":
                    MenuClearHistoryClick();
                    break;
                case "MENU_ABOUT":
                    About_Click();
                    break;
                case "MENU_FEEDBACK":
                    MenuFeedback();
                    break;
                case "MENU_EDIT_ARTICLES_TEXT":
                    EditArticles();
                    break;
                case "MENU_MONEY_OUTGOING":
                    MoneyOut();
                    break;
                case "MENU_CLEARJOURNAL_TEXT":
                    ClearJournal();
                    break;
                case "MENU_EDIT_PERSONS_TEXT":
                    EditPersons();
                    break;
                case "MENU_MONEY_ARRIVED":
                    Transfer();
                    break;
                case "MENU_SUBHELP":
                    try
                    {
                        // The PDF is opened through the shell, relative to the current working
                        // directory. A missing file or missing viewer is silently ignored.
                        System.Diagnostics.Process.Start("Documentation.pdf");
                    }
                    catch
                    {
                    }
                    break;
            }
        }

        void ClearJournal()
        {
            Journals.Clear();
        }

        void EditPersons()
        {
            var w = new PersonWindow { Owner = Application.Current.MainWindow };
            w.ShowDialog();
        }

        /// <summary>
        /// Nothing changes unless the dialog's Result is set. The amount is first spent from the
        /// chosen purse, then recorded in that purse's currency with an empty SourceID and the
        /// chosen cost as destination.
        /// </summary>
        private void MoneyOut()
        {
            var dcg = new SpendMoneyDialog { Owner = Application.Current.MainWindow };
            dcg.ShowDialog();

            if (dcg.Result != null)
            {
                Purses.Spend(dcg.SourcePurse, dcg.Amount);

                Currency currency = FSystem.GetCurrencyByID(dcg.SourcePurse.CurrencyID);

                var debet = new Journal
                {
                    SourceID = Guid.Empty,
                    DestinationID = dcg.Cost.ID,
                    Date = DateTime.Now,
                    Note = LocalizationManager.Str("OUT_TEXT"),
                    Amount = dcg.Amount,
                    CurrencyID = currency.ID
                };

                Journals.Add(debet);
            }
        }

        void EditArticles()
        {
            var w = new SDEditWindow { Owner = Application.Current.MainWindow };
            w.ShowDialog();
        }

        /// <summary>
        /// An income is distributed from the dialog's Result and journaled with the income as
        /// source and an empty DestinationID. It uses the default currency, not the currency of any
        /// purse.
        /// </summary>
        private void Transfer()
        {
            var dcg = new TransferDialog { Owner = Application.Current.MainWindow };
            dcg.ShowDialog();

            if (dcg.Result != null)
            {
                Generic.FinanceManager.Distribute(dcg.Result);

                Currency currency = FSystem.GetDefaultCurrency();

                var debet = new Journal
                {
                    SourceID = dcg.Income.ID,
                    DestinationID = Guid.Empty,
                    Date = DateTime.Now,
                    Note = LocalizationManager.Str("IN_TEXT"),
                    Amount = dcg.Result.Amount,
                    CurrencyID = currency.ID
                };

                Journals.Add(debet);
            }
        }

        void MenuFeedback()
        {
            var dcg = new FeedbackDialog { Owner = Application.Current.MainWindow };
            dcg.ShowDialog();
        }
        #region MainWindow button "Settings...Click"
        void OnSettingsChanged()
        {
            var settings = new SettingsWindow { Owner = Application.Current.MainWindow };
            settings.ShowDialog();
        }
        #endregion

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// RestoreBounds is used so that a window closed while maximized or minimized saves its
        /// normal size. The option must equal the exact string "True".
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // "Save the window size" in Settings > Screen keeps the size the window closes with.
            if (SettingsManager.GetOption("ScreenSave") == "True")
            {
                SettingsManager.SetOption("ScreenWidth", RestoreBounds.Width);
                SettingsManager.SetOption("ScreenHeight", RestoreBounds.Height);
                SettingsManager.Save();
            }
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //if left mouse double click
            if (e.ClickCount == 2)
            {
                // A double click on the border toggles between maximized and normal, the same
                // toggle as the O button.
                WindowState = WindowState != WindowState.Maximized ? WindowState.Maximized : WindowState.Normal;
            }
        }

    }
}
