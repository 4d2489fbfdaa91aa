/*
 * Shows one file-system item as either a folder or a purse. Assigning DataSource stores the item
 * and at once refills the type label, icon and three text lines from it. The item's Type picks the
 * layout and also decides how its Tag is cast.
 */
using System.Windows.Controls;
using dbcontext;
using dbcontext.Local.FS;
using Generic.Helpers;
using Localization;
using System;

namespace Finance.Pages.Expenditure.Controls
{
    /// <summary>
    /// Логика взаимодействия для DescriptionControl.xaml
    /// </summary>
    public partial class DescriptionControl : UserControl
    {
        private FsItem _item;

        public DescriptionControl()
        {
            InitializeComponent();
        }

        public FsItem DataSource
        {
            set
            {
                // The property is write-only, and each assignment redraws, so setting the same
                // item again just repaints it.
                _item = value;
                ReInit();
            }
        }

        private void ReInit()
        {
            // Type 0 means folder and every other value means purse. A Tag that does not match the
            // chosen cast throws InvalidCastException.
            if (_item.Type == 0)
            {
                typeNameType.Text = LocalizationManager.Str("FOLDER_TEXT");
                imageType.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources;component/Images/Folder/Folder.png", UriKind.Relative));
                textBlock1.Text = LocalizationManager.Str("NAME_TEXT") + ": " + _item.Name;
                textBlock2.Text = LocalizationManager.Str("DESCRIPTION_TEXT") + ":";
                textBlock3.Text = ((Folder) _item.Tag).Description;
            }
            else
            {
                typeNameType.Text = LocalizationManager.Str("PURSE_TEXT");
                imageType.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources;component/Images/Folder/Cash.png", UriKind.Relative));
                textBlock1.Text = LocalizationManager.Str("NAME_TEXT") + ": " + _item.Name;
                var purses = (Purse) _item.Tag;
                // The value is formatted with the currency looked up by the purse's CurrencyID, so
                // the sum uses the purse's own currency.
                textBlock2.Text = LocalizationManager.Str("SUMMA_TEXT") + ": " +
                                  GenericHelper.GetPrintFormat(purses.Value, FSystem.GetCurrencyByID(purses.CurrencyID));
                textBlock3.Text = LocalizationManager.Str("DESCRIPTION_TEXT") + ": " + purses.Description;
            }
        }
    }
}
