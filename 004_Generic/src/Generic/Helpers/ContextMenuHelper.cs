/*
 * Enables and disables context menu items by caption. Assigning Context indexes each item under
 * the text of the TextBlock in its StackPanel header, and later calls look an item up by the
 * localized string for a caption key.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Localization;

namespace Generic.Helpers
{
    public static class ContextMenuHelper
    {
        #region Text in menu

        /// <summary>
        /// Keys are the displayed texts, so they match only when the menu shows the same localized
        /// strings that Set looks up.
        /// </summary>
        static Dictionary<string, MenuItem> MItems = new Dictionary<string,MenuItem>();

        static ContextMenu HContextMenu;
        public static ContextMenu Context
        {
            set
            {
                HContextMenu = value;
                InitDictionary();
            }
        }

        static void InitDictionary()
        {
            foreach (object item in HContextMenu.Items)
            {
                // Each item must be a MenuItem whose Header is a StackPanel, or these casts throw
                // InvalidCastException.
                MenuItem mi = (MenuItem)item;
                StackPanel sp = (StackPanel)mi.Header;
                foreach (object spitem in sp.Children)
                {
                    if (spitem is TextBlock)
                    {
                        TextBlock tb = spitem as TextBlock;
                        if (tb != null)
                        {
                            // When two items share a text, the first one keeps the key.
                            if (MItems.ContainsKey(tb.Text) == false)
                            {
                                MItems.Add(tb.Text, mi);
                            }
                        }
                    }
                }
            }
        }

        static void Set(string caption, bool value)
        {
            string menuItemCaption = LocalizationManager.Str(caption);
            // A caption with no matching item is ignored.
            if (MItems.ContainsKey(menuItemCaption) == true)
            {
                MItems[menuItemCaption].IsEnabled = value;
            }
        }

        public static void EnableItem(string caption)
        {
            Set(caption, true);
        }

        public static void DisableItem(string caption)
        {
            Set(caption, false);
        }
        #endregion
    }
}
