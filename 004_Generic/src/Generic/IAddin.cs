/*
 * Contract for an add-in that exposes a window and a caption.
 */
using System.Windows.Controls;
using System.Windows;

namespace Generic
{
    public interface IAddin
    {
        Window Window { get; set; }
        string Caption { get; set; }
    }
}
