using System.Windows.Controls;

namespace ReportsPage
{
    /// <summary>
    /// Логика взаимодействия для ReportsPage.xaml
    /// </summary>
    public partial class ReportsPage : UserControl
    {
        /// <summary>
        /// Page with no content or behaviour of its own yet.
        /// </summary>
        public ReportsPage()
        {
			this.InitializeComponent();
			
        }
    }
}
