/*
 * Contract for a page that exposes a user control and a caption.
 */
using System.Windows.Controls;

namespace Generic
{
    public interface IPage
    {
        UserControl Control { get; set; }
        string Caption { get; set; }
    }
}
