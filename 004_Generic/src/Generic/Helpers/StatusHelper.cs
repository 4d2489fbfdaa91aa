/*
 * Puts a message in the main window's status line by finding the element named "txt_Status" there
 * and setting its text.
 */
using System.Windows;
using System.Windows.Controls;
namespace Generic.Helpers
{
    public static class StatusHelper
    {
        public static void UpdateStatus(string str)
        {
            Window mw = Application.Current.MainWindow;
            // The element must exist in the main window and be a TextBlock; otherwise the cast or
            // the Text assignment throws.
            TextBlock tb = (TextBlock)mw.FindName("txt_Status");
            tb.Text = str;
        }
    }
}
