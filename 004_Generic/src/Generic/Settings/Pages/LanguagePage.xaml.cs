/*
 * Settings page for choosing the interface language from LocalizationManager.Languages. Each
 * change of selection stores the chosen item as the "Language" option.
 */
using Localization;
using System.Windows;
using System.Windows.Controls;

namespace Generic.Settings.Pages
{
	/// <summary>
	/// Interaction logic for LanguagePage.xaml
	/// </summary>
	public partial class LanguagePage : UserControl
	{
		public LanguagePage()
		{
			InitializeComponent();
		}

		private void UpdateSettings()
		{
			comboLanguages.SelectedItem = SettingsManager.GetOption("Language");
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			comboLanguages.ItemsSource = LocalizationManager.Languages;
			// Refreshing before UpdateSettings makes the selection show the stored value. Setting
			// that selection raises SelectionChanged, which stores the same value again.
			SettingsManager.Refresh();

			UpdateSettings();
		}

		private void comboLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SettingsManager.SetOption("Language", comboLanguages.SelectedItem);
		}
	}
}
