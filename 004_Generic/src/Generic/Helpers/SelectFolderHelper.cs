/*
 * Shows the folder picker modally over the main window and returns the chosen folder's Guid, or
 * Guid.Empty when nothing was selected.
 */
using System;

namespace Generic.Helpers
{
    public static class SelectFolderHelper
    {
        public static Guid ShowSelectFolderDialog ()
        {
            var sd = new Dialogs.SelectDialogs.SelectFolderDialog ();
            sd.Owner = System.Windows.Application.Current.MainWindow;
            sd.ShowDialog ();

            if (sd.Selected) {
                return sd.Result;
            }
            return Guid.Empty;
        }
    }
}
