/*
 * Settings page for the screen size. On load it reads ScreenSave, ScreenWidth and ScreenHeight
 * from SettingsManager, and every later change of the radio buttons or the size box is written
 * straight back. The first radio button turns the size box off and stores "True"; the second turns
 * it on and stores "False".
 */
using System.Windows;
using System.Windows.Controls;
using Localization;

namespace Generic.Settings.Pages
{
    /// <summary>
    /// Логика взаимодействия для ScreenPage.xaml
    /// </summary>
    public partial class ScreenPage : UserControl
    {
        public ScreenPage()
        {
            InitializeComponent();
        }

        private void EnableItems()
        {
            radioButton1.IsChecked = true;
            txtScreenWH.IsEnabled = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SettingsManager.Refresh(); // обновляем множество настроек

            if (SettingsManager.GetOption("ScreenSave") == "True")
            {
                radioButton1.IsChecked = true;
                txtScreenWH.IsEnabled = false;
            }
            else
            {
                radioButton2.IsChecked = true;
                txtScreenWH.IsEnabled = true;
            }

            string w = SettingsManager.GetOption("ScreenWidth");
            string h = SettingsManager.GetOption("ScreenHeight");

            // Setting Text raises TextChanged, which writes the same width and height back to the
            // settings.
            txtScreenWH.Text = string.Format("{0}x{1}", w, h);

            labelMain.Content = string.Format("{0} x {1}", LocalizationManager.Str("WIDTH_TEXT"), LocalizationManager.Str("HEIGHT_TEXT"));
        }

        private void radioButton1_Checked(object sender, RoutedEventArgs e)
        {
            txtScreenWH.IsEnabled = false;
            SettingsManager.SetOption("ScreenSave", "True");
        }

        private void radioButton2_Checked(object sender, RoutedEventArgs e)
        {
            txtScreenWH.IsEnabled = true;
            SettingsManager.SetOption("ScreenSave", "False");
        }

        private void txtScreenWH_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only text with exactly one 'x' is stored: "1024x768" saves 1024 and 768, while
            // "1024" or "1x2x3" is ignored. The parts are not checked for being numbers.
            string[] str = txtScreenWH.Text.Split('x');
            if (str.Length == 2)
            {
                SettingsManager.SetOption("ScreenWidth", str[0]);
                SettingsManager.SetOption("ScreenHeight", str[1]);
            }
        }
    }
}
