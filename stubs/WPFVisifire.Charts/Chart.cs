// Stand-in for the Visifire chart assembly WPFVisifire.Charts, which no registry serves. It holds
// only the members that Finance's IncomePage uses and draws no chart: the series are kept so that
// the page's code runs, and the control shows nothing of them.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Visifire.Charts
{
    public class Chart : Control
    {
        private readonly Collection<Axis> _axesY = new Collection<Axis>();
        private readonly Collection<DataSeries> _series = new Collection<DataSeries>();

        public Collection<Axis> AxesY { get { return _axesY; } }
        public Collection<DataSeries> Series { get { return _series; } }

        public event EventHandler Rendered;

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (Rendered != null) Rendered(this, EventArgs.Empty);
        }
    }

    public class Axis : FrameworkElement
    {
        public string Title { get; set; }
    }

    public class DataSeries
    {
        private readonly Collection<DataPoint> _dataPoints = new Collection<DataPoint>();

        public CornerRadius RadiusX { get; set; }
        public CornerRadius RadiusY { get; set; }
        public Collection<DataPoint> DataPoints { get { return _dataPoints; } }
    }

    public class DataPoint
    {
        public double YValue { get; set; }
        public string AxisXLabel { get; set; }
    }
}
