/*
 * Modal date picker. Pressing the button stores the chosen date in Result and closes the window.
 * Without a selection the press does nothing. If the window closes without a pick, Result keeps
 * default(DateTime).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Localization;
using Generic.Helpers;
using Generic.Events;
using Generic.Events.Args;
using dbcontext.Local.FS;

namespace Generic.Dialogs.SelectDialogs
{
    /// <summary>
    /// Interaction logic for SelectDateDialog.xaml
    /// </summary>
    public partial class SelectDateDialog : Window
    {
        public SelectDateDialog()
        {
            InitializeComponent();
        }

        #region Properties

        private DateTime result;
        public DateTime Result
        {
            set { result = value; }
            get { return result; }
        }

        #endregion Properties

        #region Events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            datePicker.Text = "DS";
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // With no date selected, the window stays open.
            if (datePicker.SelectedDate != null)
            {
               this.Result = datePicker.SelectedDate.Value;
                this.Close();
            }
        }

        #endregion Events

    }
}
