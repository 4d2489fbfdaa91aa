/*
 * Shows the application's message boxes, owned by the main window. Plain messages are queued on
 * the calling thread's dispatcher, while yes/no questions block and return the answer.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using Finance.Dialogs;

namespace Generic.Helpers
{
    public static class MsgBoxHelper
    {
        public static void ShowMessage(string msg, string caption)
        {
            // BeginInvoke returns at once, so the box appears only after the caller's current work
            // on that dispatcher finishes.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                MsgBox msgBox = new MsgBox(msg, caption);
                msgBox.Owner = Application.Current.MainWindow;
                msgBox.ShowDialog();
            }));
        }

        public static void ShowMessage(string msg)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                MsgBox msgBox = new MsgBox(msg);
                msgBox.Owner = Application.Current.MainWindow;
                msgBox.ShowDialog();
           }));
        }

        /// <summary>
        /// Runs synchronously: ShowDialog blocks until the box closes, and then its Result is
        /// returned.
        /// </summary>
        public static bool ShowYesNoMessage(string msg)
        {
            YesNoMsgBox msgBox = new YesNoMsgBox(msg);
            msgBox.Owner = Application.Current.MainWindow;
            msgBox.ShowDialog();
            
            return msgBox.Result;
        }

    }
}
