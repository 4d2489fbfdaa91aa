/*
 * Picks a list box style for each scheduler Event by its Importance, looking styles up in
 * application resources: 0 gives the red style, 1 yellow, and any other value green.
 */
using System.Windows;
using System.Windows.Controls;
using Finance.Scheduler;
using Generic;

namespace Finance.Pages.Main
{
    public class EventsListBoxStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            var ev = (Event)item;
            if (ev.Importance == 0)
            {
                return (Style)Application.Current.FindResource("listBoxEventsStyleRED");
            }
            return (ev.Importance == 1) ? (Style)Application.Current.FindResource("listBoxEventsStyleYELLOW"): (Style)Application.Current.FindResource("listBoxEventsStyleGREEN");
        }
    }
}
