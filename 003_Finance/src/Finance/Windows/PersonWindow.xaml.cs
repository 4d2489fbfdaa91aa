/*
 * Code-behind for a window that only loads its XAML content and closes itself from the X button
 * handler.
 */
using System.Windows;

namespace Finance.Windows
{
    /// <summary>
    /// Interaction logic for PersonWindow.xaml
    /// </summary>
    public partial class PersonWindow
    {
        public PersonWindow()
        {
            InitializeComponent();
        }

        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
