/*
 * Chooses the item template for currency list entries: a currency marked as default gets the
 * "MainListBoxItemControlTemplate" resource and any other currency gets
 * "ListBoxItemControlTemplate", both looked up in the application resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace Finance.Pages.CurrencyTemplates
{
    internal class CurrencyTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            dbcontext.Currency material = item as dbcontext.Currency;
            if (material != null)
            {
                if (material.IsDefault == true)
                    return (DataTemplate)Application.Current.Resources["MainListBoxItemControlTemplate"];
                else
                    return (DataTemplate)Application.Current.Resources["ListBoxItemControlTemplate"];
            }
            // An item that is not a Currency gets no template from this selector.
            return null;
        }
    }
}
