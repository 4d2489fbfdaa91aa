/*
 * A user control whose look comes from its XAML; the code only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Generic.Controls
{
    public partial class RoundedProgressBar : UserControl
    {
        public RoundedProgressBar()
        {
            InitializeComponent();
        }
    }
}
