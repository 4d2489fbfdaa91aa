/*
 * Lists the notifications from DataSources.Notifies and lets the user add or delete them through
 * menu handlers. Adding fills a fresh Notify through a modal NewNotifyDialog, then hands it to
 * Notifies.Add, refreshes the persons, rebinds the list and writes an ADD history entry. Deleting
 * asks for confirmation first and writes a REMOVE entry. Becoming visible or hidden fades the
 * page's opacity to 1 or 0 over one second.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Generic.Business;
using Generic.Dialogs;
using Generic.Helpers;
using Localization;
using dbcontext;
using Generic.Controls;
using dbcontext.Sources;

namespace Finance.Pages
{
    public partial class NotifyPage
    {
        public NotifyPage()
        {
            InitializeComponent();
        }

        private void Refresh()
        {
            UpdateNotifyList();
        }

        private void UpdateNotifyList()
        {
            // Reassigns the source on every call; Loaded comes here directly, and each add or
            // delete comes here through Refresh.
            personList.ItemsSource = DataSources.Notifies;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateNotifyList();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisible is a Boolean property, so NewValue unboxes directly. The key frame has no
            // start value, so the fade runs from the current opacity, and BeginAnimation replaces
            // a fade still running from the previous change.
            if ((Boolean) e.NewValue)
            {
                DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
                anim.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, anim);
            }
            else
            {
            	DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
                anim.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, anim);
            }
        }

        #region Menu

        private void menu_AddNotify_Click(object sender, RoutedEventArgs e)
        {
            Notify notify = new Notify();
            NewNotifyDialog d = new NewNotifyDialog
            {
                Owner = Application.Current.MainWindow,
                DataContext = notify
            };
            // ShowDialog blocks until the dialog closes. It sits outside the try, so only the save
            // steps below are caught.
            d.ShowDialog();
            try
            {
                if (d.Result)
                {
                    // The history entry is written last, so a failure in saving or refreshing
                    // skips it and shows the message and the error status instead.
                    Notifies.Add(notify);
                    dbcontext.Local.FS.FSystem.RefreshPersons();
                    Refresh();
                    HistoryHelper.WriteHistory(HistoryAction.ADD, notify);
                }
            }
            catch (Exception exc)
            {
                MsgBoxHelper.ShowMessage(exc.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        private void menu_RemoveNotify_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation comes before the selection is read, so with nothing selected the user
            // is still asked and then nothing happens.
            if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("DELETE_QUESTION")))
            {
                Notify notify = (Notify) personList.SelectedItem;
                if (notify != null)
                {
                    try
                    {
                        Notifies.Delete(notify);
                        Refresh();
                        HistoryHelper.WriteHistory(HistoryAction.REMOVE, notify);
                    }
                    catch (Exception exc)
                    {
                        MsgBoxHelper.ShowMessage(exc.Message);
                        StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
                    }
                }
            }
        }
        #endregion

        private void ContextMenu_Opening(object sender, ContextMenuEventArgs e)
    {}
    }
}
