/*
 * Person picker: lists persons from the shared data source and returns the double-clicked one in
 * Result. It also creates new persons through NewPersonDialog, storing each one and refreshing the
 * cache before relisting. The X button closes with Result null, and errors raised while storing
 * show in a message box and in the status bar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Generic.Helpers;
using dbcontext;
using Localization;

namespace Generic.Dialogs.SelectDialogs
{
    /// <summary>
    /// Interaction logic for SelectPersonDialog.xaml
    /// </summary>
    public partial class SelectPersonDialog : Window
    {
        public SelectPersonDialog()
        {
            InitializeComponent();
            UpdatePersonList();
        }

        private void UpdatePersonList()
        {
            personList.ItemsSource = dbcontext.Sources.DataSources.Persons;
        }

        Person result = null;
        public Person Result
        {
            set
            {
                result = value;
            }
            get
            {
                return result;
            }
        }

        private void personList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A direct cast: no selection gives null, while a non-Person item would throw
            // InvalidCastException.
            Result = (Person)personList.SelectedItem;
            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NewPersonDialog newPersonDialog = new NewPersonDialog();
            newPersonDialog.Owner = Application.Current.MainWindow;
            // The form's fields bind into this fresh Person, which is read back from DataContext
            // after a confirmed close.
            newPersonDialog.DataContext = new Person();
            newPersonDialog.ShowDialog();
                try
                {
                    if (newPersonDialog.Result == true)
                    {
                        Person person = newPersonDialog.DataContext as Person;
                        if (person != null)
                        {
                            // Add gives the person a new Guid and saves it in its own context.
                            Generic.Business.Persons.Add(person);
                            // The cache is refreshed before the list is rebound, so the new person
                            // shows up with its name.
                            dbcontext.Local.FS.FSystem.RefreshPersons();
                        }
                        UpdatePersonList();
                    }

                }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
            // Rebinding again here also covers the cancel and error paths.
            UpdatePersonList();
        }

        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            Result = null;
            Close();
        }
    }
}
