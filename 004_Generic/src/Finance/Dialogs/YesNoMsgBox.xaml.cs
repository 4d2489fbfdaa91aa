/*
 * A modal yes/no box that shows a message and records which button was pressed in Result before it
 * closes. If the window is closed any other way, Result stays false.
 */
using System.Windows;

namespace Finance.Dialogs
{
    public partial class YesNoMsgBox : Window
    {
        public YesNoMsgBox(string msg, string caption)
        {
            InitializeComponent();
            Title = caption;
            txt_msg.Text = msg;
        }

        public YesNoMsgBox(string msg)
        {
            InitializeComponent();
            // Without a caption, the title is a fixed application string.
            Title = "Финансовый менеджер";
            txt_msg.Text = msg;
        }

        public bool Result { get; set; }

        private void btnYes_Clicl(object sender, RoutedEventArgs e)
        {
            Result = true;
            this.Close();
        }

        private void btnNo_Clicl(object sender, RoutedEventArgs e)
        {
            Result = false;
            this.Close();
        }
    }
}
