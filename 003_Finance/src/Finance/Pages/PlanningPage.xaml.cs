/*
 * Code-behind for the planning page: the constructor only loads its XAML, and its loaded and
 * visibility handlers have empty bodies.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Finance.Pages
{
    public partial class PlanningPage
    {
        public PlanningPage()
        {
            InitializeComponent();
        }

        #region Event Handlers

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
