/*
 * Code-behind for the notification window: holding the left button while moving over a border
 * drags the window, and the X button closes it.
 */
using System.Windows;
using System.Windows.Input;
using dbcontext;
using Generic.Helpers;
using Generic.Business;

namespace Finance.Windows
{
	/// <summary>
	/// Interaction logic for NotifycationWindow.xaml
	/// </summary>
	public partial class NotifycationWindow
	{
		public NotifycationWindow()
		{
			this.InitializeComponent();
		}

    private void Border_MouseMove(object sender, MouseEventArgs e)
    {
        // WPF's DragMove requires the left button to be down and throws otherwise.
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            this.DragMove();
        }
    }

    private void Button_XClick(object sender, RoutedEventArgs e)
    {
        this.Close();
    }
    }
}
