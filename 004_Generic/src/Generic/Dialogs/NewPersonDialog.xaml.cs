/*
 * Modal form for a new person's name, surname and note. The caller sets the DataContext and, after
 * ShowDialog, reads Result, which the Add button sets to true only once all three fields are
 * filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using dbcontext;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for NewPersonDialog.xaml
    /// </summary>
    public partial class NewPersonDialog : Window
    {
        public NewPersonDialog()
        {
            InitializeComponent();
        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate() == true)
            {
                Result = true;
                Close();
            }
        }

        /// <summary>
        /// Starts false, so closing the window by its frame leaves the dialog unconfirmed.
        /// </summary>
        bool result = false;
        public bool Result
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

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
        }

        private bool Validate()
        {
            // Every field is checked without an early return, so all empty fields turn yellow at
            // once and fields that have been filled in go back to white.
            bool Res = true;
            if (String.IsNullOrEmpty(txtName.Text) == true)
            {
                borderName.Background = new SolidColorBrush(Colors.Yellow);
                Res = false;
            }
            else
            {
                borderName.Background = new SolidColorBrush(Colors.White);
            }

            if (String.IsNullOrEmpty(txtSurname.Text) == true)
            {
                borderSurname.Background = new SolidColorBrush(Colors.Yellow);
                Res = false;
            }
            else
            {
                borderSurname.Background = new SolidColorBrush(Colors.White);
            }

            if (String.IsNullOrEmpty(txtNote.Text) == true)
            {
                borderNote.Background = new SolidColorBrush(Colors.Yellow);
                Res = false;
            }
            else
            {
                borderNote.Background = new SolidColorBrush(Colors.White);
            }
                return Res;
        }

        /// <summary>
        /// Cancel path: clears Result before closing, so the caller sees no confirmation.
        /// </summary>
        private void CloseDialog()
        {
            Result = false;
            Close();
        }
    }
}
