/*
 * Settings page for the red and yellow day thresholds. On load it reads both options, falling back
 * to 1 and 2 when a value does not parse. An edit is stored only if red stays below the yellow
 * value reported by SettingsManager.
 */
using System.Windows;
using System.Windows.Controls;

namespace Generic.Settings.Pages
{
	/// <summary>
	/// Interaction logic for ColorPage.xaml
	/// </summary>
	public partial class ColorPage : UserControl
	{
		public ColorPage()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			Update();
		}

		private void Update()
		{
			string sRedDays = SettingsManager.GetOption("RedColorDays");
			string sYellowDays = SettingsManager.GetOption("YellowColorDays");

			int redDays = 0;
			int yellowDays = 0;

			if (!int.TryParse(sRedDays, out redDays))
			{
				redDays = 1;
			}

			if (!int.TryParse(sYellowDays, out yellowDays))
			{
				yellowDays = 2;
			}

			// Setting Text raises the TextChanged handlers below, so these values go through the
			// same ordering check and may be stored again.
			textRed.Text = redDays.ToString();
			textYellow.Text = yellowDays.ToString();
		}

		private void textRed_TextChanged(object sender, TextChangedEventArgs e)
		{
			int redValue;

			if (int.TryParse(textRed.Text, out redValue))
			{
				// With yellow at 5, a red of 4 is saved but 5 is not. A rejected value stays in
				// the box without being saved.
				if(SettingsManager.YellowDays > redValue)
				{
					SettingsManager.SetOption("RedColorDays", textRed.Text);
				}
			}
		}

		private void textYellow_TextChanged(object sender, TextChangedEventArgs e)
		{
			int yellowValue;

			if (int.TryParse(textYellow.Text, out yellowValue))
			{
				if (SettingsManager.RedDays < yellowValue)
				{
					SettingsManager.SetOption("YellowColorDays", textYellow.Text);
				}
			}
		}
	}
}
