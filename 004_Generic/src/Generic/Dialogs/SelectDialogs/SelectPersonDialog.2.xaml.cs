using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using dbcontext.Sources;
using dbcontext;
using Generic.Helpers;
using Localization;

namespace Generic.Dialogs.SelectDialogs
{
	/// <summary>
	/// Interaction logic for SelectPersonDialog.xaml
	/// </summary>
	public partial class SelectPersonDialog : Window
	{
		public SelectPersonDialog()
		{
			InitializeComponent();

			UpdatePersonList();
		}

		private void UpdatePersonList()
		{
			personList.ItemsSource = DataSources.Persons;
		}

		public Person Result { get; set; }

		/// <summary>
		/// Double-clicking empty space yields a null Result and still closes the dialog.
		/// </summary>
		private void personList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			this.Result = (Person)(personList.SelectedItem);
			this.Close();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			Person p = new Person();

			NewPersonDialog npd = new NewPersonDialog();
			
			npd.Owner = App.Current.MainWindow;
			// The dialog edits p through binding; p is saved only when the dialog reports success.
			npd.DataContext = p;
	
			npd.ShowDialog();

			try
			{
				if (npd.Result)
				{
					Business.Persons.Add(p);
					// The cache is refreshed before the list is rebound, so the new person shows
					// up.
					dbcontext.Local.FS.FSystem.RefreshPersons();

					UpdatePersonList();
				}
			}
			catch (Exception ex)
			{
				MsgBoxHelper.ShowMessage(ex.Message);
				StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
			}
		}
	}
}
