/*
 * Picker for either cost or income articles, chosen by the constructor flag, which also decides
 * which kind a newly created article is stored as. Double-click returns the selected item in
 * Result, and the X button closes with Result null.
 */
using System;
using System.Windows;

using Generic.Helpers;
using Localization;

using dbcontext;

namespace Generic.Dialogs.SelectDialogs
{
    /// <summary>
    /// Interaction logic for SelectArticleDialog.xaml
    /// </summary>
    public partial class SelectArticleDialog : Window
    {
        /// <summary>
        /// True selects costs and false selects incomes, for both the listed source and the Add
        /// path.
        /// </summary>
        bool Cost = false;

        public SelectArticleDialog(bool cost)
        {
            InitializeComponent();
            Cost = cost;
            UpdateList();
        }

        private void UpdateList()
        {
            if (Cost == true)
            {
                articleList.ItemsSource = dbcontext.Sources.DataSources.Costs;
            }
            else
            {
                articleList.ItemsSource = dbcontext.Sources.DataSources.Incomes;
            }
        }

        object result = null;
        public object Result
        {
            set
            {
                result = value;
            }
            get
            {
                return result;
            }
        }

        private void articleList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Result is untyped; it holds whatever item the bound source provides, or null when
            // nothing is selected.
            Result = articleList.SelectedItem;
            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // CIEditDialog builds the article itself, and a null Result after it closes means
            // there is nothing to store.
            CIEditDialog cieDialog = new CIEditDialog(Cost);
            cieDialog.Owner = Application.Current.MainWindow;
            cieDialog.ShowDialog();
            try
            {
                if (cieDialog.Result != null)
                {
                    if (Cost == true)
                    {
                        Generic.Business.Costs.Add(cieDialog.Result as Cost);
                    }
                    else
                    {
                        Generic.Business.Incomes.Add(cieDialog.Result as Income);
                    }
                }

            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowMessage(ex.Message);
                StatusHelper.UpdateStatus(LocalizationManager.Str("ERROR_TEXT"));
            }
            // The list is rebound after a cancel, a success or a caught error alike.
            UpdateList();
        }

        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            Result = null;
            Close();
        }
    }
}
