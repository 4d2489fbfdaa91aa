/*
 * Chooses the tree view template for each FsItem. Type 0 gets the folder template and any other
 * type gets the cash template. Both are found as resources of the ItemsControl that owns the
 * item's container.
 */
using System.Windows;
using System.Windows.Controls;
using dbcontext;
using dbcontext.Local.FS;

namespace Generic.Templates
{
    public class TreeViewTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Получает контрол 
        /// </summary>
        public static ItemsControl Control = null;
        /// <summary>
        /// Процедура выбора шаблона
        /// </summary>
        /// <param name="item">Объект</param>
        /// <param name="container">Контейнер</param>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items must be FsItem; the cast fails for any other type.
            FsItem fs = (FsItem)item;

            // The last ItemsControl found is kept in a static field shared by all instances. When
            // a container has no owner, resources are searched from the previously found control.
            var element = ItemsControl.ItemsControlFromItemContainer(container);
            if (element != null)
            {
                Control = element;
            }

            if (fs.Type == 0)
            {
                DataTemplate dataTemplate = (DataTemplate)Control.FindResource("TreeViewFolderTemplate");
                return dataTemplate;
            }
            else
            {
                DataTemplate dataTemplate = (DataTemplate)Control.FindResource("TreeViewCashTemplate");
                return dataTemplate;
            }
        }
    }
}
