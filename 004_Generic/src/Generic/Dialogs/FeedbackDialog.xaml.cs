/*
 * A feedback window that emails the typed message without blocking the UI. The send button checks
 * that the message is not empty. It then starts an asynchronous SMTP send and disables the text
 * box. The completion handler re-enables the box and either shows the error or confirms and closes
 * the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Generic.Helpers;
using Localization;
using System.Net.Mail;
using System.ComponentModel;


namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for FeedbackDialog.xaml
    /// </summary>
    public partial class FeedbackDialog : Window
    {
        public FeedbackDialog()
        {
            InitializeComponent();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonSend_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                try
                {
                    SmtpClient client = new SmtpClient("smtp.mail.ru", 25);
                    MailMessage mailMsg = new MailMessage("noreply@feedback.example", "inbox@feedback.example");
                    // The subject carries the operating-system user name of whoever is running the
                    // program.
                    mailMsg.Subject = System.Environment.UserName;
                    mailMsg.Body = this.txtMessage.Text;

                    // The handler is attached before SendAsync, so the completion is never missed.
                    client.SendCompleted += new SendCompletedEventHandler(ClientSendCompleted);

                    this.txtMessage.IsEnabled = false;

                    client.SendAsync(mailMsg,null);

                }
                catch (Exception ex)
                {
                    MsgBoxHelper.ShowMessage(ex.Message);
                }
            }
        }

        private void ClientSendCompleted(object sender, AsyncCompletedEventArgs args)
        {
            this.txtMessage.IsEnabled = true;

            // After an error the window stays open with the text intact, so the user can try
            // again.
            if (args.Error != null)
            {
                MsgBoxHelper.ShowMessage(args.Error.Message);
                return;
            }

            MsgBoxHelper.ShowMessage(LocalizationManager.Str("SENDED_TEXT"));
            this.Close();
        }

        private bool Validate()
        {
            // A message of only whitespace passes this check.
            if (string.IsNullOrEmpty(this.txtMessage.Text))
            {
                MsgBoxHelper.ShowMessage(LocalizationManager.Str("ERROR_TEXT") + ": Message is empty");
                return false;
            }
            else
                return true;
        }

        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
