using System.Windows;
using System.Windows.Controls;

namespace Finance.Windows
{
    /// <summary>
    /// Окно для управления записями таблиц Должники и Кредиторы
    /// </summary>
    public partial class SDEditWindow : Window
    {
        public SDEditWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the window through the custom "X" button in the top bar.
        /// </summary>
        private void Button_XClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
