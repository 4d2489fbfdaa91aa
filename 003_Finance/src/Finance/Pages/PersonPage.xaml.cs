/*
 * Shows the list of persons and lets the user add or delete them. The list is bound to
 * DataSources.Persons when the control loads and again after each change, and the control fades in
 * or out whenever its visibility flips. Adding goes through a modal dialog, then stores the
 * person, refreshes the finance system's person list, raises an ADD_PERSON event and writes a
 * history record. Deleting asks for confirmation, deletes the selected person and writes history.
 * An error in either path is shown in a message box and in the status bar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using dbcontext;
using dbcontext.Sources;
using Generic;
using Generic.Dialogs;
using Generic.Business;
using Generic.Events;
using Generic.Events.Args;
using Generic.Helpers;
using Localization;

namespace Finance.Pages
{
    public partial class PersonPage : UserControl
    {
        public PersonPage()
        {
            InitializeComponent();
        }

        private void Refresh()
        {
            UpdatePersonList();
        }

        private void UpdatePersonList()
        {
            // Assigning ItemsSource again makes the list pick up persons added or removed since
            // the last binding.
            personList.ItemsSource = DataSources.Persons;
        }

        #region Loaded/Closed

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdatePersonList();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                DoubleAnimationUsingKeyFrames animation =
                    new DoubleAnimationUsingKeyFrames();
                // Only the end value is given, so the fade starts from the current opacity and
                // reaches 1 after one second; a new animation on Opacity replaces any fade still
                // running.
                animation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, animation);
            }
            else
            {
                DoubleAnimationUsingKeyFrames animation =
                    new DoubleAnimationUsingKeyFrames();
                animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
                BeginAnimation(OpacityProperty, animation);
            }
        }
        #endregion

        #region Menu

        private void menu_AddPerson_Click(object sender, RoutedEventArgs e)
        {
            Person person = new Person();
            // The dialog edits this new Person through its DataContext, so the object stored below
            // holds what the user entered.
            NewPersonDialog dlg = new NewPersonDialog
            {
                Owner = Application.Current.MainWindow,
                DataContext = person
            };
            dlg.ShowDialog();
            try
            {
                // Nothing is stored unless the dialog reports a positive result; otherwise the new
                // object is simply dropped.
                if (dlg.Result)
                {
                    Persons.Add(person);
                    // Update finance system person list
                    dbcontext.Local.FS.FSystem.RefreshPersons();
                    Refresh();
                    EventsManager.Event(this, new EEventArgs
                    {
                        Event = EEventType.ADD_PERSON
                    });
                    HistoryHelper.WriteHistory(HistoryAction.ADD, person);
                }
            }
            catch (Exception exception)
            {
                MsgBoxHelper.ShowMessage(exception.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
        }

        private void menu_RemovePerson_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation is asked first, and if no item is selected afterwards the handler does
            // nothing more.
            if (MsgBoxHelper.ShowYesNoMessage(LocalizationManager.Str("DELETE_QUESTION")))
            {
                Person person = (Person)personList.SelectedItem;
                if (person != null)
                {
                    try
                    {
                        Persons.Delete(person);
                        Refresh();
                        HistoryHelper.WriteHistory(HistoryAction.REMOVE, person);
                    }
                    catch (Exception exception)
                    {
                        MsgBoxHelper.ShowMessage(exception.Message);
                        StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
                    }
                }
            }
        }

        #endregion

        private void ContextMenu_Opening(object sender, ContextMenuEventArgs e)
        {
        }
    }
}
