/*
 * Code-behind for a WPF user control whose content comes from its XAML; the constructor only loads
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Generic.Controls
{
    public partial class SmallRoundedProgressBar : UserControl
    {
        public SmallRoundedProgressBar()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
