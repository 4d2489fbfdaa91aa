/*
 * Holds two static, settable UserControl slots for wait indicators, shared application-wide.
 */
using System.Windows.Controls;

namespace Finance.Pages
{
    public static class WaitWindows
    {
        public static UserControl MainWait { get; set; }
        public static UserControl ExpenditureWait { get; set; }
    }
}
