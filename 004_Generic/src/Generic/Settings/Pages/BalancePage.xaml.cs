/*
 * A settings page for the "ConvertBalance" option. On load the checkbox reflects the stored value,
 * and each check or uncheck writes "True" or "False" to SettingsManager at once. Changes stay in
 * memory until the settings are saved.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Generic.Settings;
namespace Generic.Settings.Pages
{
    public partial class BalancePage : UserControl
    {

        public BalancePage()
        {
            InitializeComponent();
        }

        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            Generic.Settings.SettingsManager.SetOption("ConvertBalance", "True");
        }

        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            Generic.Settings.SettingsManager.SetOption("ConvertBalance", "False");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateSettings();
        }


        private void UpdateSettings()
        { 
              // Any stored value other than exactly "True", including a missing option read as "",
              // leaves the box unchecked.
              checkBalance.IsChecked = Generic.Settings.SettingsManager.GetOption("ConvertBalance") == "True"; 
        }
    }
}
