/*
 * Lets the user pick a due date and an expiry date for the Notify bound as DataContext, each
 * through a SelectDateDialog. Two flags record whether each date has been validly chosen. Add
 * closes with Result true only when both flags are set, and Cancel closes with Result false. An
 * expiry date is accepted only if it is not before the due date, and choosing a due date after an
 * accepted expiry clears that expiry choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using dbcontext;

namespace Generic.Dialogs
{
    public partial class NewNotifyDialog : Window
    {
        /// <summary>
        /// Set by the two date handlers and read only by Validate.
        /// </summary>
        bool dateSelected = false;
        bool deleteDateSelected = false;

        public NewNotifyDialog()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        public bool Result { get; set; }

        void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (this.Validate())
            {
                this.Result = true;
                this.Close();
            }
        }

        void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Result = false;
            this.Close();
        }

        private bool Validate()
        {
            bool ok = true;

            if (!dateSelected)
                ok = false;

            if (!deleteDateSelected)
                ok = false;

            return ok;

        }

        private void btn_SelectDate_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must hold a Notify before either date button is used, or this cast
            // fails.
            Notify notify = (Notify)this.DataContext;

            SelectDialogs.SelectDateDialog dlg = new SelectDialogs.SelectDateDialog();
            dlg.Owner = Application.Current.MainWindow;

            dlg.ShowDialog();

            // A cancelled date dialog leaves Result unset and changes nothing.
            if (dlg.Result == DateTime.MinValue) return;
            this.btnDate.Content = dlg.Result.ToShortDateString();
            notify.Date = dlg.Result;

            dateSelected = true;
            // An expiry date chosen before must not fall before the new due date.
            deleteDateSelected = deleteDateSelected && notify.Date <= notify.DeleteDate;
        }

        private void btn_SelectDeleteDate_Click(object sender, RoutedEventArgs e)
        {
            Notify notify = (Notify)this.DataContext;

            SelectDialogs.SelectDateDialog dlg = new SelectDialogs.SelectDateDialog();
            dlg.Owner = Application.Current.MainWindow;

            dlg.ShowDialog();

            if (dlg.Result == DateTime.MinValue) return;
            // The button shows the picked date even when the check below rejects it, so the shown
            // and stored expiry can differ.
            this.btnDeleteDate.Content = dlg.Result.ToShortDateString();

            if (notify.Date <= dlg.Result)
            {
                notify.DeleteDate = dlg.Result;
                deleteDateSelected = true;
            }



        }
    }
}
