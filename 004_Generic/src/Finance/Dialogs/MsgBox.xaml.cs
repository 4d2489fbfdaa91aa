/*
 * A small modal message window. One constructor shows the given text with the given caption as
 * both the window title and the in-window caption. The other shows the text under a fixed title.
 * The OK button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Finance.Dialogs
{
    public partial class MsgBox : Window
    {
    
        public MsgBox(String msg, String caption)
        {
            InitializeComponent();
            this.Title = caption;
            txt_msg.Text = msg;
            // Only this constructor fills txtCaption; the one-argument constructor sets just the
            // window title.
            txtCaption.Text = caption;           
        }

        public MsgBox(String msg)
        {
            InitializeComponent();
            this.Title = "Финансовый менеджер";
            txt_msg.Text = msg;
        }

        private void btnOk_Clicl(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
