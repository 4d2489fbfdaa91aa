/*
 * A dialog that builds a new Cost or Income entity from a name and a note, with the constructor
 * flag choosing the type. After ShowDialog the caller reads Result. It holds the entity only when
 * Add passed validation, and is null on Cancel or when the window is closed any other way.
 */
using System;
using System.Windows;
using System.Windows.Media;
using dbcontext;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for CIEditDialog.xaml
    /// </summary>
    public partial class CIEditDialog : Window
    {

        private bool Cost;

        public CIEditDialog(bool cost)
        {
            InitializeComponent();
            Cost = cost;
        }

        public object Result { get; set; }


        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                // Both entity types get a fresh Guid here.
                if (Cost)
                    Result = new Cost() { ID = Guid.NewGuid(), Name = txt_name.Text, Note = txt_Description.Text };
                else
                    Result = new Income() { ID = Guid.NewGuid(), Name = txt_name.Text, Note = txt_Description.Text };
                Close();
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = null;
            Close();
        }

        private bool Validate()
        {
            bool res = true;
            // Both fields are checked without stopping early, so every empty one is highlighted at
            // once. A field that has been filled in again turns back to white on the next attempt.
            if (String.IsNullOrEmpty(txt_name.Text))
            {
                borderName.Background = new SolidColorBrush(Colors.Yellow);
                res = false;
            }
            else
            {
                borderName.Background = new SolidColorBrush(Colors.White);
            }

            if (String.IsNullOrEmpty(txt_Description.Text))
            {
                borderDescription.Background = new SolidColorBrush(Colors.Yellow);
                res = false;
            }
            else
            {
                borderDescription.Background = new SolidColorBrush(Colors.White);
            }

            return res;
        }
    }
}
