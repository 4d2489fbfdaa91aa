/*
 * Modal picker that shows the FSystem.Root tree and hands back a purse through Result.
 * Double-clicking a purse node sets Result and closes the window, while other nodes are ignored.
 * The X button closes with Result null. A failure while loading the tree is shown in a message box
 * instead of being thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using dbcontext.Local.FS;
using dbcontext;

using Generic.Helpers;

namespace Generic.Dialogs.SelectDialogs
{
	/// <summary>
	/// Interaction logic for SelectPurseDialog.xaml
	/// </summary>
	public partial class SelectPurseDialog : Window
	{
		public SelectPurseDialog()
		{
			InitializeComponent();
		}

		public Purse Result { get; set; }

		private void treeMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (treeView.SelectedItem != null)
			{
				FsItem selectedItem = (FsItem)(treeView.SelectedItem);

				if (selectedItem.Type == FsItemTypes.Purse)
				{
					// The cast relies on a purse node's Tag holding its Purse object.
					this.Result = (Purse)(selectedItem.Tag);
					this.Close();
				}
			}
		}

		private void UpdateTree()
		{
			treeView.ItemsSource = dbcontext.Local.FS.FSystem.Root;
		}

		private void wnd_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				UpdateTree();
			}
			catch (Exception ex)
			{
				MsgBoxHelper.ShowMessage(ex.Message);
			}
		}

		private void Button_XClick(object sender, RoutedEventArgs e)
		{
			this.Result = null;

			this.Close();
		}
	}
}
