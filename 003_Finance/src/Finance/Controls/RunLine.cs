using System.Windows.Controls;

namespace Finance.Controls
{
    /// <summary>
    /// The running line above the main tabs; MainWindow places it as a plain line of text.
    /// </summary>
    public class RunLine : TextBlock
    {
    }
}
