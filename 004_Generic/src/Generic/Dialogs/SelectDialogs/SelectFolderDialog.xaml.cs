/*
 * A folder picker dialog. The caller shows it, then reads Selected to learn whether a folder was
 * confirmed and Result for that folder's ID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Generic.Helpers;
using dbcontext;

namespace Generic.Dialogs.SelectDialogs
{
    public partial class SelectFolderDialog : Window
    {
        private bool selected;
        /// <summary>
        /// This stays Guid.Empty unless Select succeeds, so callers should check Selected first.
        /// </summary>
        private Guid result;

        public SelectFolderDialog()
        {
            InitializeComponent();
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public Guid Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// The tree's selected item is cast to Folder; with nothing selected, Select does nothing.
        /// </summary>
        private void ButtonSelect_Click(object sender, RoutedEventArgs e)
        {
            Folder folder = (Folder)treeViewFolder.SelectedItem;
            if (folder == null) return;
            Selected = true;
            Result = folder.ID;
            Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Selected = false;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
