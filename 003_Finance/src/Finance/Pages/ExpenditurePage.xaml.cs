/*
 * Shows the folder and purse tree, loads it off the UI thread and edits it through dialogs. Each
 * time the page becomes visible, and on each Refresh, a fresh BackgroundWorker is created. Its
 * DoWork reads FSystem.Root, localizes the root node and hands the collection to the tree through
 * the dispatcher. Completion fades the page back in and hides the wait window found at Loaded.
 * Context menu and double-click handlers act on the selected FsItem, where Type 1 marks a purse
 * and other types a folder. They store changes through the business layer and reload or rebind the
 * tree; adds and edits also raise update events and write history.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Generic;
using Generic.Business;
using Generic.Controls;
using Generic.Dialogs;
using Generic.Events;
using Generic.Events.Args;
using Generic.Helpers;
using dbcontext;
using dbcontext.Local.FS;
using Business = Generic.Business;
using Localization;
using BackgroundWorker = System.ComponentModel.BackgroundWorker;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

namespace Finance.Pages
{ 
    public partial class ExpenditurePage
    {
        public ExpenditurePage()
        {
            InitializeComponent();
            // InitWorker runs here so a worker with handlers exists before the first visibility
            // change; each later load replaces it.
            InitWorker();
        }

        #region Private methods

        /// <summary>
        /// Runs on the UI thread after DoWork. It animates Opacity from its current value to 1 over
        /// one second and hides the wait window, which UserControl_Loaded must already have set.
        /// </summary>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var an = new DoubleAnimationUsingKeyFrames();
            an.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            BeginAnimation(OpacityProperty, an);
            wait.Hide();
        }

        private BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// The tree collection read by the worker and bound by UpdateTree. It is written on the
        /// worker thread and read on the UI thread only through the dispatched call.
        /// </summary>
        private ObservableCollection<FsItem> result;
        private int SizeTemp;

        /// <summary>
        /// Runs on a background thread, so it must not touch treeView directly; the tree is bound
        /// by UpdateTree, queued on the page's Dispatcher. Exceptions are caught here and shown as
        /// a message, so they never reach RunWorkerCompleted as e.Error.
        /// </summary>
        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                result = dbcontext.Local.FS.FSystem.Root;
                // The root is renamed before the collection is bound, so the tree shows the
                // localized name from the start.
                TranslateRootFolder(result);
                SizeTemp = result.Count;
                Dispatcher.BeginInvoke(new Action(UpdateTree));
                Thread.Sleep(50);
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            wait = (WaitWindow)Application.Current.MainWindow.FindName("ExpenditureWait");
        }

        /// <summary>
        /// Must run on the UI thread. It is reached through the dispatcher from the worker, and
        /// directly from the edit handlers, where it rebinds the already loaded collection without
        /// a background reload.
        /// </summary>
        private void UpdateTree()
        {
            treeView.ItemsSource = result;
        }

        /// <summary>
        /// Creates a new worker on every call and subscribes both handlers once to it, so each load
        /// has its own instance and handlers never stack on a reused one.
        /// </summary>
        private void InitWorker()
        {
            worker = new BackgroundWorker();
            worker.DoWork += WorkerDoWork;
            worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
        }

        /// <summary>
        /// Hides the page at once with a key frame of 0 at time zero, shows the wait window through
        /// ShowFast and starts a fresh background load. WorkerRunWorkerCompleted reverses the
        /// opacity and hides the wait window.
        /// </summary>
        private void Refresh()
        {
            var an = new DoubleAnimationUsingKeyFrames();
            an.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
            BeginAnimation(OpacityProperty, an);
            wait.ShowFast();
            InitWorker();
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only the first element is treated as the root. Its display name, and the name and
        /// description of its Folder tag if it has one, become localized strings. An empty
        /// collection is left unchanged, and a tag that is not a Folder keeps its own name and
        /// description.
        /// </summary>
        private void TranslateRootFolder(ObservableCollection<FsItem> col)
        {
            if (col.Count > 0)
            {
                col[0].Name = LocalizationManager.Str("ROOT_FOLDER_NAME");
                Folder folder = col[0].Tag as Folder;
                if (folder != null)
                {
                    folder.Name = LocalizationManager.Str("ROOT_FOLDER_NAME");
                    folder.Description = LocalizationManager.Str("ROOT_FOLDER_DESCRIPTION");
                }
            }
        }

        #region Editing Methods
        /// <summary>
        /// Wait window
        /// </summary>
        private WaitWindow wait;

        #endregion

        #endregion

        #region Events

        #region AddMethods

        /// <summary>
        /// Adds a folder under the selected tree node; with no selection nothing is stored or
        /// written to history.
        /// </summary>
        private void menu_AddFolderClick(object sender, RoutedEventArgs e)
        {
            var folder = new Folder();
            var dialog = new NewFolderDialog() { Owner = Application.Current.MainWindow };
            // The new folder is the dialog's DataContext, so whatever its bindings fill in is the
            // object stored below; if Result is false nothing is stored.
            dialog.DataContext = folder;
            dialog.ShowDialog();
            try
            {
                if (dialog.Result)
                {
                    var node = treeView.SelectedItem as FsItem;
                    if (node != null)
                    {
                        // The cast assumes a folder node, which ContextMenu_Opening enforces by
                        // disabling this item for Type 1 nodes; any other tag throws and is
                        // reported by the catch below.
                        folder.ParentID = ((Folder)node.Tag).ID;
                        Folders.Add(folder);
                        // Refresh reloads the whole tree in the background instead of inserting
                        // the new node locally.
                        Refresh();
                        EventsManager.Event.Invoke(this, new EEventArgs { Event = EEventType.UPDATE_FOLDER });
                        HistoryHelper.WriteHistory(HistoryAction.ADD, new FsItem { Name = folder.Name });
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        /// <summary>
        /// Adds a purse under the selected node. Unlike folders, a selected node whose tag is not a
        /// Folder still gets the purse, with FolderID left at its default.
        /// </summary>
        private void menu_AddCashClick(object sender, RoutedEventArgs e)
        {
            var purse = new dbcontext.Purse();
            var dialog = new NewPurseDialog() { Owner = Application.Current.MainWindow };
            dialog.DataContext = purse;
            dialog.ShowDialog();
            try
            {
                if (dialog.Result)
                {
                    if (treeView.SelectedItem != null)
                    {
                        var item = (FsItem)treeView.SelectedItem;
                        var folder = item.Tag as Folder;
                        if (folder != null)
                        {
                            purse.FolderID = folder.ID;
                        }
                        Generic.Business.Purses.Add(purse);
                        Refresh();
                        EventsManager.Event.Invoke(this, new EEventArgs { Event = EEventType.UPDATE_FOLDER });

                        // History records the purse object itself, whereas folder adds record a
                        // new FsItem that carries only the name.
                        HistoryHelper.WriteHistory(HistoryAction.ADD, purse);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        #endregion

        /// <summary>
        /// Runs before the tree's context menu appears, and without a selection the menu is
        /// suppressed by marking the event handled. Purse nodes (Type 1) may only be transferred
        /// from; every other type may only receive new folders and purses. PreviewRightButtonDown
        /// selects the clicked node first, so the selection matches the click.
        /// </summary>
        private void ContextMenu_Opening(object sender, ContextMenuEventArgs e)
        {
            if (treeView.SelectedItem == null)
            {
                e.Handled = true;
                return;
            }
            FsItem f = (FsItem)treeView.SelectedItem;
            // ContextMenuHelper works on whatever menu is stored in Context, so it is set before
            // the enable and disable calls.
            ContextMenuHelper.Context = treeView.ContextMenu;
            if (f.Type == 1)
            {

                ContextMenuHelper.DisableItem("MENU_ADD_FOLDER_TEXT");
                ContextMenuHelper.DisableItem("MENU_ADD_PURSE_TEXT");
                ContextMenuHelper.EnableItem("MENU_TO_TRANSFER_TEXT");
            }
            else
            {
                ContextMenuHelper.EnableItem("MENU_ADD_FOLDER_TEXT");
                ContextMenuHelper.EnableItem("MENU_ADD_PURSE_TEXT");
                ContextMenuHelper.DisableItem("MENU_TO_TRANSFER_TEXT");
            }
        }
        private void treeViewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var node = e.Source as FsItem;
        }

        /// <summary>
        /// Deletes the selected node after confirmation, then reloads the tree. Any folder with an
        /// empty ParentID counts as a root and is refused with a message before the question is
        /// asked.
        /// </summary>
        private void menu_RemoveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (treeView.SelectedItem != null)
                {
                    FsItem item = (FsItem)treeView.SelectedItem;
                    if (item.Type == 0 && ((Folder)item.Tag).ParentID == Guid.Empty)
                    {
                        MsgBoxHelper.ShowMessage(LocalizationManager.Str("ROOT_ERROR"));
                        return;
                    }
                    // For example, a node named Food gives the localized question followed by "
                    // Food ?".
                    string message = string.Format(LocalizationManager.Str("DELETE_QUESTION") + " {0} ?", item.Name);
                    if (MsgBoxHelper.ShowYesNoMessage(message))
                    {
                        FinanceManager.RemoveItem(item);
                        Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        /// <summary>
        /// Feeds the selected node to the description panel. When the selection is cleared,
        /// NewValue is null and the panel keeps the previous node.
        /// </summary>
        private void SelectedChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var node = e.NewValue as FsItem;
            if (node != null)
            {
                descriptonConrol.DataSource = node;
            }
            }
        
        /// <summary>
        /// Walks up the visual tree from source and returns the first element whose runtime type is
        /// exactly T. It returns null when the top is reached or source is null. Subclasses of T
        /// don't match, because the test compares types by equality, not assignability.
        /// </summary>
        private static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }

        /// <summary>
        /// A right-click does not select a TreeViewItem by itself, but in WPF focusing the item
        /// under the pointer selects it, so the context menu and its handlers act on the clicked
        /// node. Marking the event handled stops its further routing.
        /// </summary>
        private void PreviewRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var treeViewItem = VisualUpwardSearch<TreeViewItem>(e.OriginalSource as DependencyObject) as TreeViewItem;
            if (treeViewItem != null)
            {
                treeViewItem.Focus();
                e.Handled = true;
            }
        }

        #region Edit

        /// <summary>
        /// Opens the matching editor for the selected node: a purse editor for Type 1 and a folder
        /// editor for everything else. The dialog edits the node's own Tag object, so on success
        /// that object is saved, the tree is rebound without a background reload, an update event
        /// is raised and history is written.
        /// </summary>
        private void treeMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var node = treeView.SelectedItem as FsItem;
            try
            {
                if (node != null)
                {
                    if (node.Type == 1)
                    {
                        var purse = (dbcontext.Purse)node.Tag;                        
                        var edit = new NewPurseDialog(node)
                            {
                                Owner = Application.Current.MainWindow,
                                DataContext = purse
                            };
                        edit.Init();
                        edit.ShowDialog();
                        if (edit.Result)
                        {
                            Business.Purses.Update(purse);
                            UpdateTree();
                            EventsManager.Event.Invoke(this, new EEventArgs { Event = EEventType.UPDATE_PURSE });
                            HistoryHelper.WriteHistory(HistoryAction.UPDATE, node);
                        }
                    }
                    else
                    {
                        var folder = (Folder)node.Tag;
                        var edit = new NewFolderDialog(node)
                            {
                                Owner = Application.Current.MainWindow,
                                DataContext = folder
                            };
                        edit.Init();
                        edit.ShowDialog();
                        if (edit.Result)
                        {
                            Folders.Update(folder);
                            UpdateTree();
                            EventsManager.Event.Invoke(this, new EEventArgs { Event = EEventType.UPDATE_FOLDER });
                            HistoryHelper.WriteHistory(HistoryAction.UPDATE, node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }
        #endregion

        /// <summary>
        /// Becoming visible starts a fresh background load. Becoming hidden fades Opacity to 0 over
        /// one second and shows the wait window, which stays up until a later load completes and
        /// hides it.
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

        #region Transfer

        /// <summary>
        /// Transfers between two purses chosen in a dialog that starts from the selected purse. A
        /// false result from Transfer shows a localized error, and the tree is reloaded in both
        /// cases.
        /// </summary>
        private void menu_PtPTransfer(object sender, RoutedEventArgs e)
        {
            var node = treeView.SelectedItem as FsItem;
            try
            {
                // The "is Purse" test also rejects a null Tag, so folder nodes never open the
                // dialog.
                if (node != null && node.Tag is Purse)
                {
                    var dialog = new PurseToPurseDialog(node.Tag as Purse) { Owner = Application.Current.MainWindow };
                    dialog.ShowDialog();
                    if (dialog.Result)
                    {
                        var res = Business.Purses.Transfer(dialog.SourcePurse, dialog.DestinationPurse, dialog.Amount);
                        if (!res)
                        {
                            var message = LocalizationManager.Str("TRANSFER_TEXT") + " " + LocalizationManager.Str("ERROR_TEXT");
                            MsgBoxHelper.ShowMessage(message);
                        }
                        Refresh();
                    }

                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        /// <summary>
        /// Spends from the selected purse and records a journal entry with an empty source, the
        /// chosen cost as destination, and the purse's currency, in which the amount is given.
        /// </summary>
        private void menu_PSpendTransfer(object sender, RoutedEventArgs e)
        {
            var node = treeView.SelectedItem as FsItem;
            try
            {
                if (node != null && node.Tag is Purse)
                {
                    var dialog = new SpendMoneyDialog(node.Tag as Purse) { Owner = Application.Current.MainWindow };
                    dialog.ShowDialog();
                    // This dialog reports success through a non-null Result rather than a bool.
                    if (dialog.Result != null)
                    {
                        // The amount is spent from the purse first; if that call or the journal
                        // insert throws, the catch below shows the error and the tree is not
                        // refreshed.
                        Business.Purses.Spend(dialog.SourcePurse, dialog.Amount);
                        var currency = FSystem.GetCurrencyByID(dialog.SourcePurse.CurrencyID);
                        var journal = new Journal
                                            {
                                                SourceID = Guid.Empty,
                                                DestinationID = dialog.Cost.ID,
                                                Date = DateTime.Now, 
                                                Note = LocalizationManager.Str("OUT_TEXT"),
                                                Amount = dialog.Amount,
                                                CurrencyID = currency.ID
                                            };
                        Journals.Add(journal);
                        Refresh();
                    }

                }
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        #endregion

        #endregion
    }


}
