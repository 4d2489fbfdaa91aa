/*
 * Code-behind for the database converter window. The select button asks for a target path through
 * a save-file dialog and writes it to txtPath. The border drags the window, and both the X and
 * cancel buttons close it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace Finance.Windows
{
	/// <summary>
	/// Interaction logic for DBConverterWindow.xaml
	/// </summary>
	public partial class DBConverterWindow : Window
	{
		public DBConverterWindow()
		{
			this.InitializeComponent();
		}

    private void Border_MouseMove(object sender, MouseEventArgs e)
    {
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            this.DragMove();
        }
    }

    private void Button_XClick(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void btnConvert_Click(object sender, RoutedEventArgs e)
    {

    }

    private void btnSelect_Click(object sender, RoutedEventArgs e)
    {
        SaveFileDialog dialog = new SaveFileDialog();
        var result = dialog.ShowDialog();
        // ShowDialog returns a nullable bool, and only an explicit true changes the path, so
        // cancelling keeps the old text.
        if ((result.HasValue) && (result.Value))
        {
            txtPath.Text = dialog.FileName;
        }
    }

    }
}
