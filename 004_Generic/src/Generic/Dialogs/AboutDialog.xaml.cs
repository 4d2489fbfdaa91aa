/*
 * About window that shows the version string and closes from either of two buttons; clicking the
 * contact label opens a mail link.
 */
using System.Windows;
using System.Diagnostics;
using Generic.Global;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();
            version.Content = "Financial Manager v" + FINANCEMANAGER.VERSION_STR;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Label_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Process.Start with a mailto URI hands it to the system's default mail handler.
            Process.Start("mailto: author@mail.example");
        }

        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
