/*
 * Shows income figures from DataAnalyze as a single chart series and labels the value axis with
 * the default currency when one is set. The chart is rebuilt on load and each time the control
 * becomes visible again, so returning to it shows current data.
 */
using System.Windows;
using System.Windows.Controls;
using dbcontext.Sources;
using Generic.Helpers;
using Generic.Business;
using Visifire.Charts;
using dbcontext.Local.FS;
using Localization;
using Generic;
using DataAnalyze;
using Generic.Controls;

namespace Finance.Pages.Analyze
{
    /// <summary>
    /// Логика взаимодействия для IncomePage.xaml
    /// </summary>
    public partial class IncomePage : UserControl
    {
        public IncomePage()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var currency = dbcontext.Local.FS.FSystem.GetDefaultCurrency();
            if (currency != null)
            {
                // With a currency whose Display is, say, USD, the title becomes the localized
                // SUMMA_TEXT followed by " (USD)".
                xASX.Title = LocalizationManager.Str("SUMMA_TEXT") + string.Format(" ({0})", currency.Display);
            }

            UpdateChart();
        }

        private void UpdateChart()
        {
            // Clearing first keeps repeated rebuilds from stacking extra series on the chart.
            chart.Series.Clear();

            DataAnalyze.DataAnalyze analyze = new DataAnalyze.DataAnalyze();

            DataSeries cds = new DataSeries();
            cds.RadiusX = new CornerRadius(8);
            cds.RadiusY = new CornerRadius(8);

            foreach (var item in analyze.Income)
            {
                // Each income item becomes one point, with its Value as Y and its Name as the X
                // label.
                cds.DataPoints.Add(new DataPoint() { YValue = (double)item.Value, AxisXLabel = item.Name });
            }

            chart.Series.Add(cds);
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                UpdateChart();
            }
        }

        private void chart_Rendered(object sender, System.EventArgs e)
        {
        }
    }
}
