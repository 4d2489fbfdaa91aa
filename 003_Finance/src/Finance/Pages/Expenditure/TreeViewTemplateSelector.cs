using System.Windows;
using System.Windows.Controls;
using dbcontext;
using dbcontext.Local.FS;

namespace Finance.Pages.Expenditure
{
    /// <summary>
    /// Picks the folder or purse template for tree items by FsItem.Type: 0 is a folder, anything
    /// else a purse.
    /// </summary>
    public class TreeViewTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Static so the last known owning control is reused when a container has no owning
        /// ItemsControl; until a call has found one, the container itself looks the template up.
        /// </summary>
        public static ItemsControl Control;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var treeViewItem = (FsItem)item;

            // Find the TreeViewItem that contains the TreeViewItem we're selecting a DataTemplate for.
            var owningTreeViewItem = ItemsControl.ItemsControlFromItemContainer(container);

            if (owningTreeViewItem != null)
            {
                Control = owningTreeViewItem;
            }

            var source = Control ?? (FrameworkElement)container;

            if (treeViewItem.Type == 0)
                return (DataTemplate)source.FindResource("TreeViewFolderTemplate");

            return (DataTemplate)source.FindResource("TreeViewCashTemplate");
        }
    }
}
