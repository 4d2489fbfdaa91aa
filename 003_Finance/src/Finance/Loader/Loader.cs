/*
 * Turns discovered pages and add-ins into WPF controls. LoadPages wraps each page's control in a
 * tab whose header shows an optional icon and the caption. LoadAddins builds one menu item per
 * add-in window, and clicking it opens that window over the main window. Both methods are
 * iterators, so each loader is created and each control is built only as the caller enumerates,
 * one item per step.
 */
using System.Collections.Generic;
using Finance.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Windows;

namespace Finance.Loader
{
    public class Loader
    {
        /// <summary>
        /// Each tab's content is the page's own control, and the header is a horizontal panel so
        /// that the icon sits left of the caption.
        /// </summary>
        public IEnumerable<TabItem> LoadPages()
        {
            var pageLoader = new PageLoader();

            foreach (var item in pageLoader.Pages)
            {
                TabItem tabItem = new TabItem();
                tabItem.Content = item.Control;

                StackPanel panel = new StackPanel();
                panel.Orientation = Orientation.Horizontal;

                // The icon comes from a resource keyed "Icon" in the control's own resources;
                // without one the header holds only the caption text. The image is sized 20 by 20
                // with 5 units of space before the caption.
                foreach (DictionaryEntry r in item.Control.Resources)
                {
                    if ((string)r.Key == "Icon")
                    {
                        Image image = (Image)r.Value;
                        image.Height = 20;
                        image.Width = 20;
                        image.Margin = new Thickness(0, 0, 5, 0);
                        panel.Children.Add(image);
                    }
                }

                TextBlock tbCaption = new TextBlock();
                tbCaption.Text = item.Caption;
                panel.Children.Add(tbCaption);

                tabItem.Header = panel;

                yield return tabItem;
            }
        }

        public IEnumerable<MenuItem> LoadAddins()
        {
            var addinsLoader = new AddinsLoader();

            foreach (var item in addinsLoader.Addins)
            {
                MenuItem menuItem = new MenuItem();
                menuItem.Padding = new Thickness(10, 10, 10, 10);
                // Tag carries the window so that the Click handler below can find which window to
                // open.
                menuItem.Tag = item.Window;
                // Closing only hides the window, so the same instance can be shown again.
                item.Window.Closing += (sender, e) => { e.Cancel = true; ((Window)sender).Hide(); };
                
                StackPanel panel = new StackPanel();
                panel.Orientation = Orientation.Horizontal;

                foreach (DictionaryEntry r in item.Window.Resources)
                {
                    if ((string)r.Key == "Icon")
                    {
                        Image image = (Image)r.Value;
                        image.Height = 32;
                        image.Width = 32;
                        image.Margin = new Thickness(0, 0, 15, 0);
                        panel.Children.Add(image);
                    }
                }

                TextBlock tbCaption = new TextBlock();
                tbCaption.Text = item.Caption;
                tbCaption.Margin = new Thickness(0, 5, 0, 0);
                panel.Children.Add(tbCaption);

                menuItem.Header = panel;
                
                // Owner and centering are set on every click, so the window opens centered on
                // whatever Application.Current.MainWindow is at that moment, and Show reopens the
                // same window instance each time.
                menuItem.Click += (sender, e) =>
                    {
                        MenuItem mi = (MenuItem)e.OriginalSource;
                        Window w = (Window)mi.Tag;
                        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        w.Owner = Application.Current.MainWindow;
                        w.Show();
                    };

                yield return menuItem;
            }
        }
    }
}
